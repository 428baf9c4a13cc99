using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
    public partial class FilterEditItems : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Static fields pass data between caller and dialog: ruleItems holds the items joined by
        /// "¸", and ruleType selects the validation.
        /// </summary>
        internal static string ruleItems = "";
        internal static string ruleType = "";
        
        public FilterEditItems()
        {
            InitializeComponent();
        }

        private void FilterEditItems_Shown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            
            //Feltöltjük a szerkesztő listboxot
            string[] items = ruleItems.Split(System.Convert.ToChar("¸"));
            for (int i = 0; i < items.Length; i++)
			{
                // The placeholder text is never loaded as an item. An empty ruleItems splits into
                // one empty string, which gets added here and is dropped on OK.
                if (items[i] != "<Kattints ide a szerkesztéshez>")
                    ruleItemList.Items.Add(items[i]);
			}

            //Nullázzuk a szerkesztő listboxba másolt globális elemeket
            ruleItems = "";

            //Ha a szerkesztendő listbox a csatornaeltérések listboxa,
            //akkor csináljunk egy autocomplete listát, ahova a csatornák nevei kellenek
            if (ruleType == "channels")
            {
                // Suggestions are shown only for channel rules, using the name column of the third
                // table.
                ruleItemTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                for (int i = 0; i < zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows.Count; i++)
			    {
                    ruleItemTextBox.AutoCompleteCustomSource.Add((string)zzEPGMainForm.EPGDataSetCONN.Tables[2].Rows[i]["name"]);
                }
            }
            
            this.Cursor = Cursors.Default;
            ruleItemTextBox.Focus();
        }

        private void editItemsOK_Click(object sender, EventArgs e)
        {
            //töröljük a globális elemeket
            ruleItems = "";
            
            //Keresünk üres elemeket a listboxban
            int deleteAt = -1;
            // Removes empty items one at a time, rescanning after each removal because indexes
            // shift.
            do
            {
                //ha van mit törölni, akkor töröljük
                if (deleteAt > -1)
                {
                    ruleItemList.Items.RemoveAt(deleteAt);
                    deleteAt = -1;
                }

                //Megkeressük a kitörlendő elem helyét
                //Ha nem találunk, akkor marad -1 és kilépünk a ciklusból
                for (int i = 0; i < ruleItemList.Items.Count; i++)
                {
                    if ((string)ruleItemList.Items[i] == string.Empty)
                    {
                        deleteAt = i; break;
                    }
                }
            } while (deleteAt > -1 && ruleItemList.Items.Count > 0);

            //feltöltjük a globális ruleItems elemeket a szerkesztett elemekkel
            for (int i = 0; i < ruleItemList.Items.Count; i++)
            {
                // Rejoins the items with "¸" between them and none at the end, for example
                // ["a","b"] becomes "a¸b".
                ruleItems += ruleItemList.Items[i];
                if (i < ruleItemList.Items.Count - 1)
                    ruleItems += System.Convert.ToChar("¸");
            }
        }

        //Egy item hozzáadása a listhez
        private void addRuleItem_Click(object sender, EventArgs e)
        {
            //Hossz (int) szűrő esetében
            if (ruleType == "length")
            {
                uint length = 0;
                // A failed parse leaves 0, so text that is not a number, negative, zero or too
                // large for uint is all rejected. The accepted text is stored as typed.
                uint.TryParse(ruleItemTextBox.Text, out length);
                //ha nullás, akkor nem engedjük hozzáadni
                if (length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Csak pozitív egész számot adhatsz meg műsorhossznak.");
                }
                else
                {
                    ruleItemList.Items.Add(ruleItemTextBox.Text);
                    ruleItemTextBox.Text = "";
                }
            }
            else //minden egyéb szűrő esetében (és nem üres a szövegdoboz)
            {
                if (ruleItemTextBox.Text != "")
                {
                    //kihagyjuk azokat a speciális karaktereket, amiket tmp helyjelzőként használunk
                    //illetve amik betörhetnek az adatátvitel során
                    string item = ruleItemTextBox.Text;
                    // Separator characters become "_", so one item cannot split into several when
                    // the list is joined and split again.
                    item = item.Replace("¬", "_");
                    item = item.Replace("·", "_");
                    item = item.Replace("¸", "_");
                    ruleItemList.Items.Add(item);
                    ruleItemTextBox.Text = "";
                }
            }
        }

        private void ruleItemTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter goes through the same validation as the button.
                addRuleItem.PerformClick();
            }
        }

        private void removeRuleItem_Click(object sender, EventArgs e)
        {
            // Nothing is selected.
            if (ruleItemList.SelectedIndex == -1) { return; }
            ruleItemList.Items.RemoveAt(ruleItemList.SelectedIndex);
        }

    }
}
