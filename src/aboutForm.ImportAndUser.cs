/*
 * Event handlers for a settings form of a TV guide application. Channel groups are edited in the
 * shared `channelGroupsToEdit` table and shown through `RefreshGroupView`. Every edit sets
 * `channelsModified`: the rebuild from the channel table's per-channel flags, the Delete key and
 * the drag-and-drop reordering. Other handlers show help popups, switch tabs, register a custom
 * URL scheme for browser links, and register the nickname with a web service, storing the returned
 * hash in `zzEPGMainForm` and `Config`. A drag is recorded in `draggedIndex` on mouse-down, and
 * the drop handler reads that index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Data;
using Microsoft.Win32;
using System.Collections.Specialized;
using System.Web;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Drawing.Printing;
using ComponentFactory.Krypton.Toolkit;
using AxWMPLib;
using System.Net.Sockets;

using Ionic.Zip;

namespace WindowsApplication1
{
	public partial class aboutForm : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
        /// <summary>
        /// Rebuilds every channel group from the flags stored on each channel row, after the user
        /// confirms that all current group settings will be overwritten.
        /// </summary>
        private void importGroupsFromOlder_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Biztosan felül szeretnéd írni az összes csatornacsoport beállítását a zzEPG régebbi verziójában elmentett beállításokkal?", "Csatornacsoportok felülírása", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (dr == DialogResult.Yes)
            {
                // Every group is emptied first, including groups the loop below does not rebuild,
                // so those end up with no channels.
                channelGroupsToEdit.Rows.Clear();

                // Sorting the view by name makes channels enter each group alphabetically, so
                // their order numbers follow name order.
                zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView.Sort = "[name] asc";
                for (int i = 0; i < zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView.Count; i++)
                {
                    // The DBNull check must come first, because casting DBNull to bool throws; a
                    // null flag counts as false.
                    if(zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["visibleInTVGuide"] != DBNull.Value && (bool)zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["visibleInTVGuide"])
                    {
                        // Existing rows of the group are counted before the new row is added, so
                        // the count becomes the next order number: the first channel gets 0, the
                        // second 1, and so on.
                        DataRow[] rows = channelGroupsToEdit.Select("[groupName] = 'Műsorújság'", "[orderNumber] asc");

                        DataRow row = channelGroupsToEdit.NewRow();
                        row["channelName"] = zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["name"];
                        row["groupName"] = "Műsorújság";
                        row["orderNumber"] = rows.Length;

                        channelGroupsToEdit.Rows.Add(row);
                    }

                    // This tests the same visibleInTVGuide flag as the block above, so a channel
                    // with that flag set is added to this group as well.
                    if (zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["visibleInTVGuide"] != DBNull.Value && (bool)zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["visibleInTVGuide"])
                    {
                        DataRow[] rows = channelGroupsToEdit.Select("[groupName] = 'Csatornafigyelő'", "[orderNumber] asc");

                        DataRow row = channelGroupsToEdit.NewRow();
                        row["channelName"] = zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["name"];
                        row["groupName"] = "Csatornafigyelő";
                        row["orderNumber"] = rows.Length;

                        channelGroupsToEdit.Rows.Add(row);
                    }

                    // The visibleInTVGuide flag is tested a third time, placing the channel in a
                    // third group.
                    if (zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["visibleInTVGuide"] != DBNull.Value && (bool)zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["visibleInTVGuide"])
                    {
                        DataRow[] rows = channelGroupsToEdit.Select("[groupName] = 'Műsoroló'", "[orderNumber] asc");

                        DataRow row = channelGroupsToEdit.NewRow();
                        row["channelName"] = zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["name"];
                        row["groupName"] = "Műsoroló";
                        row["orderNumber"] = rows.Length;

                        channelGroupsToEdit.Rows.Add(row);
                    }

                    // Only the favorite flag feeds the Kedvencek group, with the same count-based
                    // numbering.
                    if(zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["favorite"] != DBNull.Value && (bool)zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["favorite"])
                    {
                        DataRow[] rows = channelGroupsToEdit.Select("[groupName] = 'Kedvencek'", "[orderNumber] asc");

                        DataRow row = channelGroupsToEdit.NewRow();
                        row["channelName"] = zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["name"];
                        row["groupName"] = "Kedvencek";
                        row["orderNumber"] = rows.Length;

                        channelGroupsToEdit.Rows.Add(row);
                    }

                    // Membership of the Műsorfigyelő group comes from the visibleInProgramWatcher
                    // flag.
                    if (zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["visibleInProgramWatcher"] != DBNull.Value && (bool)zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["visibleInProgramWatcher"])
                    {
                        DataRow[] rows = channelGroupsToEdit.Select("[groupName] = 'Műsorfigyelő'", "[orderNumber] asc");

                        DataRow row = channelGroupsToEdit.NewRow();
                        row["channelName"] = zzEPGMainForm.EPGDataSetCONN.Tables[2].DefaultView[i]["name"];
                        row["groupName"] = "Műsorfigyelő";
                        row["orderNumber"] = rows.Length;

                        channelGroupsToEdit.Rows.Add(row);
                    }
                }

                // The list shows the table only after this refresh; the flag below marks the
                // groups as changed.
                RefreshGroupView();
                
                channelsModified = true;
            }
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Ami másoknak is tetszik, az lehet, hogy neked is fog. Ez ennyire egyszerű. Ahhoz, hogy ez működjön, a kedvenceidet elküldi a zzEPG, és így megismerheted mások kedvenceit is.", "Akik ezt szeretik...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void pictureBox7_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Az intelligens hangjelzést csak akkor fogod hallani, ha az emlékeztőt nagy valószínűséggel éppen nem látod - pl. játék vagy film közben, illetve ha éppen nem vagy a gép előtt.", "Hangjelzés", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void channelGroupResultList_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key reuses the remove button's click handler, so keyboard and button
            // removal follow the same path.
            if (e.KeyData == System.Windows.Forms.Keys.Delete)
            {
                this.removeChannelFromGroup.PerformClick();
            }
        }

        private void pictureBox6_Click(object sender, EventArgs e)
        {
            MessageBox.Show("TIPP: Ha csak egy csoportot szeretnél használni minden nézetben, akkor nem kell újra beállítani minden csoporthoz a csatornáidat. Elég csak a Műsorfigyelő csoportot szerkeszteni, a többit hagyhatod üresen, és a nézetekben (Műsoroló, Műsorújság, Csatornafigyelő) pedig válaszd ki a megjelenítendő csatornacsoportok közül a Műsorfigyelőt.", "Csoportok", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void kryptonButton1_Click(object sender, EventArgs e)
        {
            // Each of these buttons selects a tab by looking up its page object rather than a
            // fixed index, so reordering the tabs does not break them.
            tabControl1.SelectedIndex = tabControl1.TabPages.IndexOf(this.tabPage5);
        }

        private void kryptonButton2_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = tabControl1.TabPages.IndexOf(this.tabPage3);
        }

        private void kryptonButton3_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = tabControl1.TabPages.IndexOf(this.tabPage1);
        }

        private void kryptonButton4_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = tabControl1.TabPages.IndexOf(this.tabPage4);
        }

        private void kryptonButton5_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = tabControl1.TabPages.IndexOf(this.tabPage2);
        }

        private void kryptonButton6_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = tabControl1.TabPages.IndexOf(this.tabPage6);
        }

        private void headerLinkPic_Click(object sender, EventArgs e)
        {
            try
            {
                // The address is opened through the shell, which hands it to the default browser;
                // any failure is only shown as a message.
                ProcessStartInfo sInfo = new ProcessStartInfo("http://tvguide.example");
                Process.Start(sInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void pictureBox4_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Előnye, hogy megbízhatóbb, gyorsabb és a tévéprogram nem ugrik a többi program elé csatornaváltáskor. Hátránya, hogy csak alig néhány tévéprogrammal (pl. a WinFast PVR2-vel igen, de a ChrisTV-vel nem) működik.");

        }

        /// <summary>
        /// Writes a .reg file that registers a custom URL scheme whose open command runs this
        /// executable with the clicked link as its argument, then opens that file through the
        /// shell.
        /// </summary>
        private void browserSupportBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The file goes into the LocalCache folder under the application directory;
                // CreateText overwrites any earlier copy.
                StreamWriter regFile = File.CreateText(zzEPGMainForm.zzEPGdirectory + "\\LocalCache\\zzEPG linkek megnyitása böngészőből.reg");

                regFile.WriteLine("Windows Registry Editor Version 5.00");
                regFile.WriteLine("[HKEY_CLASSES_ROOT\\zzepg]");
                regFile.WriteLine("@=\"URL:zzEPG Interaction Link\"");
                regFile.WriteLine("\"URL Protocol\"=\"\"");
                regFile.WriteLine("[HKEY_CLASSES_ROOT\\zzepg\\DefaultIcon]");
                // Backslashes are doubled because .reg string values treat a backslash as an
                // escape character; for example, C:\App\x.exe is written as C:\\App\\x.exe.
                regFile.WriteLine("@=\"" + Application.ExecutablePath.Replace("\\", "\\\\") + "\"");
                regFile.WriteLine("[HKEY_CLASSES_ROOT\\zzepg\\shell]");
                regFile.WriteLine("@=\"\"");
                regFile.WriteLine("[HKEY_CLASSES_ROOT\\zzepg\\shell\\open]");
                regFile.WriteLine("@=\"\"");
                regFile.WriteLine("[HKEY_CLASSES_ROOT\\zzepg\\shell\\open\\command]");
                // The written value wraps the executable path and %1 in escaped quotes, so paths
                // and links with spaces arrive as two intact arguments.
                regFile.WriteLine("@=\"\\\"" + Application.ExecutablePath.Replace("\\", "\\\\") + "\\\" \\\"%1\\\"\"");

                regFile.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // This block runs even if writing failed, and it only checks that the file exists.
            try
            {
                if (File.Exists(zzEPGMainForm.zzEPGdirectory + "\\LocalCache\\zzEPG linkek megnyitása böngészőből.reg"))
                {
                    MessageBox.Show("A zzEPG most felkészíti a böngésződet, hogy bármilyen honlapon zzEPG link kattintásra például kedvencet tudjál létrehozni. Ha megjenik valamilyen jóváhagyást kérő ablak, nyomj neki igent.", "zzEPG + a böngésző", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    ProcessStartInfo sInfo = new ProcessStartInfo(zzEPGMainForm.zzEPGdirectory + "\\LocalCache\\zzEPG linkek megnyitása böngészőből.reg");
                    // Shell execution lets Windows open the .reg file with its associated handler
                    // instead of trying to run it as a program.
                    sInfo.UseShellExecute = true;

                    Process.Start(sInfo);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void linkLabel2_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ProcessStartInfo sInfo = new ProcessStartInfo("http://www.centrumok.hu/rtv/radio/index.html");
                Process.Start(sInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void kryptonButton7_Click(object sender, EventArgs e)
        {
            Win32.BeepMe();
        }

        // The item a drag starts from: the drop moves it, also when Mono delivers the drop after DoDragDrop has returned.
        private int draggedIndex = -1;

        private void channelGroupResultList_MouseDown(object sender, MouseEventArgs e)
        {
            draggedIndex = channelGroupResultList.SelectedIndex;
            // The item's text is the drag payload; the drop handler compares it with the item at
            // draggedIndex.
            channelGroupResultList.DoDragDrop(channelGroupResultList.Text, DragDropEffects.All);
        }

        private void channelGroupResultList_DragEnter(object sender, DragEventArgs e)
        {
            // Only text drags are accepted, and they are accepted as a move, which the drop
            // handler requires.
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        private void channelGroupResultList_DragDrop(object sender, DragEventArgs e)
        {
            // a drop that does not carry the item pressed last (Mono hands a click the last drag's data) changes nothing
            if ((e.Effect == DragDropEffects.Copy || e.Effect == DragDropEffects.Move) && draggedIndex != -1
                && e.Data.GetData(DataFormats.Text).ToString() == channelGroupResultList.Items[draggedIndex].ToString())
            {
                // The drop coordinates are screen coordinates, so they are converted to list
                // coordinates before the index lookup; -1 means the drop landed below the last
                // item.
                Point p = new Point();
                p.X = e.X;
                p.Y = e.Y;
                int iOver = channelGroupResultList.ListBox.IndexFromPoint(channelGroupResultList.ListBox.PointToClient(p));
                if (iOver == -1)
                {
                    // A drop on empty space appends a copy at the end: with A,B,C,D and B dragged,
                    // the list becomes A,B,C,D,B, and removing index 1 leaves A,C,D,B.
                    channelGroupResultList.Items.Add(e.Data.GetData(DataFormats.Text).ToString());
                }
                else
                {
                    // A copy is inserted at the target item. For example, with A,B,C,D, dragging D
                    // (index 3) onto B (index 1) gives A,D,B,C,D. Since 1 <= 3, index 4 is
                    // removed, leaving A,D,B,C.
                    channelGroupResultList.Items.Insert(channelGroupResultList.ListBox.IndexFromPoint(channelGroupResultList.ListBox.PointToClient(p)), e.Data.GetData(DataFormats.Text).ToString());
                }
                // the old item goes (one further when the drop landed above it) and the group keeps the new order
                channelGroupResultList.Items.RemoveAt(iOver != -1 && iOver <= draggedIndex ? draggedIndex + 1 : draggedIndex);
                // The index is reset so that a later drop without a new mouse-down fails the check
                // above.
                draggedIndex = -1;
                // Order numbers are rewritten to follow the list. For each list item in turn, the
                // first row of the selected group with that channel name gets the next number from
                // 0, and the break stops a second row from taking a number for the same item.
                DataRow[] dr = channelGroupsToEdit.Select();
                int n = 0;
                for (int i = 0; i < channelGroupResultList.Items.Count; i++)
                    for (int j = 0; j < dr.Length; j++)
                        if (dr[j]["groupName"].ToString() == channelGroupsList.SelectedItem.ToString() && (string)dr[j]["channelName"] == channelGroupResultList.Items[i].ToString())
                        {
                            dr[j]["orderNumber"] = n++;
                            break;
                        }
                RefreshGroupView();
                channelsModified = true;
            }
        }

        private void ListBox_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Cleans the nickname and e-mail, checks minimum lengths, and posts them with the hashed
        /// password to the registration service; a successful reply becomes the stored user hash.
        /// </summary>
        private void userNameApply_Click(object sender, EventArgs e)
        {
            // Quotes and semicolons are stripped after MakeLegalName, and the cleaned text is
            // written back into the boxes so the user sees what will be sent.
            kryptonTextBox1.Text = Utils.MakeLegalName(kryptonTextBox1.Text).Replace("'", "").Replace(";", "");
            kryptonTextBox4.Text = Utils.MakeLegalName(kryptonTextBox4.Text).Replace("'", "").Replace(";", "");

            // The nickname needs at least 3 characters and the password at least 4, and the
            // placeholder nickname Valaki is refused.
            if (kryptonTextBox1.Text.Length > 2 && kryptonTextBox2.Text.Length > 3 && kryptonTextBox1.Text != "Valaki")
            {
                bool proceed = false;

                // An empty e-mail is allowed, but only after the user confirms the warning; Cancel
                // leaves proceed false and nothing is sent.
                if (kryptonTextBox4.Text == "")
                {
                    DialogResult userNameApplyResult = MessageBox.Show("Nem szükséges e-mail címet megadni, viszont ha nincs, vagy nem valós, akkor nem fogod tudni megváltoztatni a jelszavadat, és ha elfelejted, akkor nem tudsz többé belépni a neveddel. Biztos, hogy így hagyod?", "", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning);
                    if (userNameApplyResult == DialogResult.OK)
                    {
                        proceed = true;
                    }
                }
                else
                {
                    proceed = true;
                }

                if (proceed)
                {
                    try
                    {
                        // This stops the client from sending an Expect: 100-continue header and
                        // waiting for the server's interim reply before posting the form.
                        ServicePointManager.Expect100Continue = false;

                        WebClient w = new WebClient();
                        NameValueCollection formData = new NameValueCollection();

                        formData.Add("nev", kryptonTextBox1.Text);
                        // Only the result of Utils.GetHash is sent; the password text itself is
                        // never put into the form.
                        formData.Add("jelszo", Utils.GetHash(kryptonTextBox2.Text));
                        formData.Add("email", kryptonTextBox4.Text);

                        byte[] responseBytes = w.UploadValues(new Uri("http://tvguide.example/zzepg/register_user.php"), formData);

                        string response = UTF8Encoding.UTF8.GetString(responseBytes);

                        // The service answers -1 when the nickname and password are rejected; any
                        // other body is taken as the user's hash.
                        if (response == "-1")
                        {
                            MessageBox.Show("A megadott jelszó és becenév nem stimmel. Vagy létezik már ilyen becenevű felhasználó, vagy elírtál valamit. Próbáld újra!" + Environment.NewLine + Environment.NewLine + "Kérlek ellenőrizd és módosítsd a megadott becenevet és jelszót.", "Becenév és jelszó nem megfelelő", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else
                        {
                            zzEPGMainForm.userHash = response;
                            // The hash and nickname are set on the main form for the running
                            // session and also handed to Config.AddJob under the main section.
                            Config.AddJob("main", "userHash", response, true);
                            zzEPGMainForm.userNickName = kryptonTextBox1.Text;
                            Config.AddJob("main", "userNickName", kryptonTextBox1.Text, true);

                            MessageBox.Show("Szuper! Minden rendben! :)");

                            // Only the password box is cleared after success; the nickname and
                            // e-mail stay filled in.
                            kryptonTextBox2.Text = "";
                        }

                        // Dispose is reached only when no exception was thrown.
                        w.Dispose();
                    }
                    catch (Exception)
                    {
                        // Every failure in the request or the reply handling ends up in this one
                        // generic retry-later message.
                        MessageBox.Show("Nem sikerült a becenév és jelszó alkalmazása, ellenőrzése, kérlek próbálkozz meg vele később.");
                    }
                }
            }
            else
            {
                MessageBox.Show("Ennél azért kicsit fantáziadúsabb becenevet és jelszót kellene választani :)");
            }

        }

        private void pictureBox9_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Így mások tudni fogják, hogy kinek köszönhető az ajánlott műsor.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void pictureBox10_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Használd nyugodtan a kedvenc jelszavadat, soha, sehol nem lesz elmentve.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void pictureBox11_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Nem szükséges e-mail címet megadni, viszont ha nincs, vagy nem valós, akkor nem fogod tudni megváltoztatni a jelszavadat, és ha elfelejted, akkor nem tudsz többé belépni a neveddel.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
