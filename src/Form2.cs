/*
 * Edits the favourite filters on a working copy of the programFilters table. The constructor fills
 * the lists and picks a filter, and ShowSelectedFilter splits that row's Rule and Effect into
 * currentRules and the combos. Each edit handler changes currentRules or a combo and then calls
 * StoreSelectedFilter, which writes the whole editor back into the row straight away, so moving to
 * another filter loses nothing. The loading flag makes the SelectedIndexChanged and TextChanged
 * handlers ignore changes the code makes itself. Only saveButton_Click touches the live table, and
 * closing without it simply drops the copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace WindowsApplication1
{
    /// <summary>
    /// The filters window. A filter (a programFilters row) has a name, a Rule of conditions
    /// "field·operator·value¸value" joined by "¬", and an Effect "rating¬icon¬" (# = no change).
    /// The window edits a copy of the table; Mentés writes it back and saves programFilters.xml.
    /// </summary>
    public class Form2 : KryptonForm
    {
        /// <summary>
        /// What to do with the computer after a timed recording; the values are the indexes of
        /// the options window's list (zzEPGMainForm.AfterRecordingBehavior).
        /// </summary>
        public enum eRecordingBehaviors
        {
            /// <summary>
            /// These numbers are used as list indexes elsewhere, so a member's value must not
            /// change.
            /// </summary>
            Necsináljsemmit = 0,
            Hibernálj = 1,
            Altass = 2,
            Állítsdleagépet = 3
        }

        /// <summary>
        /// Stored as the value part of a condition that has no values yet: new rules get it, and
        /// editValuesButton_Click puts it back when the value list comes back empty.
        /// </summary>
        private const string editPlaceholder = "<Kattints ide a szerkesztéshez>";
        /// <summary>
        /// fieldValues and fieldNames are parallel: fieldCombo shows the names, and its
        /// SelectedIndex picks the stored code from fieldValues, so both arrays must keep the same
        /// order and length.
        /// </summary>
        private static readonly string[] fieldValues = { "name", "info", "channel", "length" };
        private static readonly string[] fieldNames = { "Cím", "Leírás", "Csatorna", "Hossz (perc)" };
        /// <summary>
        /// Same parallel scheme for operators; index 2 of textOperatorValues ("contains") is the
        /// default that fieldCombo_SelectedIndexChanged picks, so reordering changes that default.
        /// </summary>
        private static readonly string[] textOperatorValues = { "is", "isnot", "contains", "notcontains" };
        private static readonly string[] textOperatorNames = { "pontosan", "nem", "tartalmazza", "nem tartalmazza" };
        private static readonly string[] lengthOperatorValues = { "<", ">", "=" };
        private static readonly string[] lengthOperatorNames = { "kevesebb mint", "több mint", "pontosan" };

        /// <summary>
        /// Row i of workFilters is item i of filtersList; SelectedFilter depends on this, so every
        /// row add or remove is paired with the same list change.
        /// </summary>
        private DataTable workFilters;
        /// <summary>
        /// Each entry is {field, operator, values}, and the values are joined by "¸". Handlers
        /// change entries in place and StoreSelectedFilter writes them back into the Rule.
        /// </summary>
        private List<string[]> currentRules = new List<string[]>();
        /// <summary>
        /// True while code sets control values; the handlers return at once so half-filled controls
        /// are not stored into the row.
        /// </summary>
        private bool loading = false;

        private System.ComponentModel.IContainer components = null;
        private KryptonLabel filtersLabel;
        private KryptonListBox filtersList;
        private KryptonButton newFilterButton;
        private KryptonButton deleteFilterButton;
        private KryptonLabel nameLabel;
        private KryptonTextBox nameTextBox;
        private KryptonLabel rulesLabel;
        private KryptonListBox rulesList;
        private KryptonComboBox fieldCombo;
        private KryptonComboBox operatorCombo;
        private KryptonButton editValuesButton;
        private KryptonButton newRuleButton;
        private KryptonButton deleteRuleButton;
        private KryptonLabel ratingLabel;
        private KryptonComboBox ratingCombo;
        private KryptonLabel iconLabel;
        private KryptonComboBox iconCombo;
        private KryptonBorderEdge kryptonBorderEdge1;
        private KryptonButton saveButton;
        private KryptonButton cancelButton;

        public Form2()
        {
            InitializeComponent();
            if (Program.useCFStyle) this.AllowFormChrome = true;
            this.TopMost = zzEPGMainForm.dialogsShouldBeAlwaysOnTop;

            // A copy, so edits reach the live table only through saveButton_Click and cancelling
            // needs no undo.
            workFilters = zzEPGMainForm.EPGDataSetCONN.Tables["programFilters"].Copy();
            for (int i = 0; i < workFilters.Rows.Count; i++)
            {
                filtersList.Items.Add(FilterName(workFilters.Rows[i]));
            }
            for (int i = 0; i < fieldNames.Length; i++) fieldCombo.Items.Add(fieldNames[i]);

            ratingCombo.Items.Add("Nem változtat");
            ratingCombo.Items.Add("0 - nem kedvenc");
            // Index 0 means no change, and index r+1 means rating r; for example rating 3 is item
            // 4, "3 ★★★".
            for (int i = 1; i <= 5; i++) ratingCombo.Items.Add(i.ToString() + " " + new string('★', i) + (i == 5 ? " (felvétel)" : ""));

            iconCombo.Items.Add("Nem változtat");
            if (Directory.Exists(zzEPGMainForm.zzEPGdirectory + "\\StyleIcons"))
            {
                string[] icons = Directory.GetFiles(zzEPGMainForm.zzEPGdirectory + "\\StyleIcons", "*.png");
                Array.Sort(icons);
                for (int i = 0; i < icons.Length; i++)
                {
                    // Items are relative paths in the same form as the icon part of an Effect, so
                    // ShowSelectedFilter can match a stored icon by text.
                    iconCombo.Items.Add(".\\StyleIcons\\" + Path.GetFileName(icons[i]));
                }
            }

            // A filter asked for by FilterIDForDetails is shown first.
            if (zzEPGMainForm.FilterIDForDetails >= 0 && zzEPGMainForm.FilterIDForDetails < filtersList.Items.Count)
            {
                filtersList.SelectedIndex = zzEPGMainForm.FilterIDForDetails;
            }
            else if (filtersList.Items.Count > 0)
            {
                filtersList.SelectedIndex = 0;
            }
            // Reset so the next opening starts at the first filter unless another caller asks
            // again.
            zzEPGMainForm.FilterIDForDetails = -1;
            // Called directly because an empty list raises no selection change, and the editor
            // must still be disabled.
            ShowSelectedFilter();
        }

        private static string FilterName(DataRow filter)
        {
            // An unnamed filter still gets visible text in the list.
            return filter["Name"] == DBNull.Value || (string)filter["Name"] == "" ? "(névtelen szűrő)" : (string)filter["Name"];
        }

        private DataRow SelectedFilter()
        {
            // Returns null for no selection (-1) and for an index past the rows.
            if (filtersList.SelectedIndex < 0 || filtersList.SelectedIndex >= workFilters.Rows.Count) return null;
            return workFilters.Rows[filtersList.SelectedIndex];
        }

        /// <summary>
        /// Fills the editor from the selected filter; with none selected the editor is disabled.
        /// </summary>
        private void ShowSelectedFilter()
        {
            // Without this, setting the name box and combos below would fire handlers that call
            // StoreSelectedFilter and overwrite the row with cleared values.
            loading = true;
            DataRow filter = SelectedFilter();
            bool hasFilter = filter != null;
            nameTextBox.Enabled = hasFilter;
            rulesList.Enabled = hasFilter;
            newRuleButton.Enabled = hasFilter;
            ratingCombo.Enabled = hasFilter;
            iconCombo.Enabled = hasFilter;
            deleteFilterButton.Enabled = hasFilter;

            currentRules.Clear();
            nameTextBox.Text = "";
            ratingCombo.SelectedIndex = -1;
            iconCombo.SelectedIndex = -1;
            if (hasFilter)
            {
                nameTextBox.Text = filter["Name"] == DBNull.Value ? "" : (string)filter["Name"];
                if (filter["Rule"] != DBNull.Value && (string)filter["Rule"] != "")
                {
                    string[] rules = ((string)filter["Rule"]).Split('¬');
                    for (int i = 0; i < rules.Length; i++)
                    {
                        string[] parts = rules[i].Split('·');
                        // Conditions that do not split into exactly three parts are dropped, so
                        // the next StoreSelectedFilter leaves them out of the Rule.
                        if (parts.Length == 3) currentRules.Add(parts);
                    }
                }

                string[] effect = (filter["Effect"] == DBNull.Value ? "#¬#¬" : (string)filter["Effect"]).Split('¬');
                byte rating;
                // "3¬#¬" gives index 4. "#", text that is not a number, or a rating above 5 gives
                // index 0, which StoreSelectedFilter writes back as "#".
                ratingCombo.SelectedIndex = byte.TryParse(effect[0], out rating) && rating <= 5 ? rating + 1 : 0;
                string icon = effect.Length > 1 ? effect[1] : "#";
                if (icon == "#" || icon == "")
                {
                    iconCombo.SelectedIndex = 0;
                }
                else
                {
                    // An icon that is not in StyleIcons is added to the list, so it can still be
                    // selected and is kept when the filter is stored again.
                    if (!iconCombo.Items.Contains(icon)) iconCombo.Items.Add(icon);
                    iconCombo.SelectedItem = icon;
                }
            }
            // Selects the first rule; with no rules FillRulesList clamps the index to -1 and the
            // rule controls are disabled.
            FillRulesList(0);
            loading = false;
        }

        private void FillRulesList(int selectIndex)
        {
            rulesList.Items.Clear();
            for (int i = 0; i < currentRules.Count; i++)
            {
                rulesList.Items.Add(RuleText(currentRules[i]));
            }
            // Keeps the selection near a deleted rule: removing index 2 of three rules selects
            // index 1, and an empty list gives -1.
            if (selectIndex >= rulesList.Items.Count) selectIndex = rulesList.Items.Count - 1;
            rulesList.SelectedIndex = selectIndex;
            // Called directly because callers usually hold loading true, which stops
            // rulesList_SelectedIndexChanged from doing it.
            ShowSelectedRule();
        }

        /// <summary>
        /// A readable form of a condition, e.g. "Cím tartalmazza: hír, sport".
        /// </summary>
        private static string RuleText(string[] rule)
        {
            int field = Array.IndexOf(fieldValues, rule[0]);
            string text = field >= 0 ? fieldNames[field] : rule[0];
            int op = Array.IndexOf(rule[0] == "length" ? lengthOperatorValues : textOperatorValues, rule[1]);
            text += " " + (op >= 0 ? (rule[0] == "length" ? lengthOperatorNames[op] : textOperatorNames[op]) : rule[1]) + ": ";
            // A field or operator code that is not in the tables is shown as stored. A value list
            // that contains the placeholder shows only the placeholder, and "¸" separators are
            // shown as ", ".
            return text + (rule[2].Contains(editPlaceholder) ? editPlaceholder : rule[2].Replace("¸", ", "));
        }

        private void ShowSelectedRule()
        {
            // Restores the caller's loading value instead of clearing it, because FillRulesList
            // calls this inside callers' loading=true blocks.
            bool oldLoading = loading;
            loading = true;
            int index = rulesList.SelectedIndex;
            bool hasRule = index >= 0;
            fieldCombo.Enabled = hasRule;
            operatorCombo.Enabled = hasRule;
            editValuesButton.Enabled = hasRule;
            deleteRuleButton.Enabled = hasRule;
            if (hasRule)
            {
                // An unknown field shows as the first field without changing the stored rule; the
                // operator index below works the same way.
                fieldCombo.SelectedIndex = Math.Max(0, Array.IndexOf(fieldValues, currentRules[index][0]));
                // Filled before the operator index is set, since the length and text lists differ
                // in length.
                FillOperators(currentRules[index][0]);
                string[] ops = currentRules[index][0] == "length" ? lengthOperatorValues : textOperatorValues;
                operatorCombo.SelectedIndex = Math.Max(0, Array.IndexOf(ops, currentRules[index][1]));
            }
            else
            {
                fieldCombo.SelectedIndex = -1;
                operatorCombo.Items.Clear();
            }
            loading = oldLoading;
        }

        private void FillOperators(string field)
        {
            operatorCombo.Items.Clear();
            string[] names = field == "length" ? lengthOperatorNames : textOperatorNames;
            for (int i = 0; i < names.Length; i++) operatorCombo.Items.Add(names[i]);
        }

        /// <summary>
        /// Writes the editor's content back into the selected filter row of the copy.
        /// </summary>
        private void StoreSelectedFilter()
        {
            DataRow filter = SelectedFilter();
            if (filter == null) return;

            filter["Name"] = nameTextBox.Text.Trim();
            List<string> rules = new List<string>();
            for (int i = 0; i < currentRules.Count; i++)
            {
                rules.Add(currentRules[i][0] + "·" + currentRules[i][1] + "·" + currentRules[i][2]);
            }
            // With no conditions the Rule becomes an empty string.
            filter["Rule"] = string.Join("¬", rules.ToArray());

            // The reverse of the mapping in ShowSelectedFilter: index 4 gives "3", and index 0 or
            // -1 gives "#".
            string rating = ratingCombo.SelectedIndex > 0 ? (ratingCombo.SelectedIndex - 1).ToString() : "#";
            string icon = iconCombo.SelectedIndex > 0 ? (string)iconCombo.SelectedItem : "#";
            filter["Effect"] = rating + "¬" + icon + "¬";
        }

        private void filtersList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading) ShowSelectedFilter();
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (loading || SelectedFilter() == null) return;
            StoreSelectedFilter();
            loading = true;
            int index = filtersList.SelectedIndex;
            // Updates the list text at once. The index is set again if replacing the item moved
            // the selection, with loading set so the editor is not reloaded.
            filtersList.Items[index] = FilterName(workFilters.Rows[index]);
            if (filtersList.SelectedIndex != index) filtersList.SelectedIndex = index;
            loading = false;
        }

        private void effect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading) StoreSelectedFilter();
        }

        private void rulesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading) ShowSelectedRule();
        }

        private void fieldCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = rulesList.SelectedIndex;
            // The loading check skips the change ShowSelectedRule makes when it shows a rule.
            if (loading || index < 0 || fieldCombo.SelectedIndex < 0) return;
            string field = fieldValues[fieldCombo.SelectedIndex];
            // Length and text conditions take different operators and values, so a changed kind
            // starts over with its first operator and no values.
            if ((field == "length") != (currentRules[index][0] == "length"))
            {
                // For example, Cím/tartalmazza switched to Hossz becomes "<" with the placeholder.
                // Switching between two text fields, such as name to channel, keeps the operator
                // and values.
                currentRules[index][1] = field == "length" ? lengthOperatorValues[0] : textOperatorValues[2];
                currentRules[index][2] = editPlaceholder;
            }
            currentRules[index][0] = field;
            StoreSelectedFilter();
            loading = true;
            // The whole list is refilled so ShowSelectedRule also refills the operator combo for
            // the new field kind.
            FillRulesList(index);
            loading = false;
        }

        private void operatorCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = rulesList.SelectedIndex;
            if (loading || index < 0 || operatorCombo.SelectedIndex < 0) return;
            string[] ops = currentRules[index][0] == "length" ? lengthOperatorValues : textOperatorValues;
            currentRules[index][1] = ops[operatorCombo.SelectedIndex];
            StoreSelectedFilter();
            loading = true;
            // Only this rule's text changes, so just its item is replaced.
            rulesList.Items[index] = RuleText(currentRules[index]);
            if (rulesList.SelectedIndex != index) rulesList.SelectedIndex = index;
            loading = false;
        }

        /// <summary>
        /// The values are edited one by one in FilterEditItems; an empty list leaves the
        /// placeholder, and a rule holding it is left out of the query.
        /// </summary>
        private void editValuesButton_Click(object sender, EventArgs e)
        {
            int index = rulesList.SelectedIndex;
            if (index < 0) return;
            // FilterEditItems gets and returns its data through static fields; a channel rule is
            // passed as the "channels" type.
            FilterEditItems.ruleItems = currentRules[index][2];
            FilterEditItems.ruleType = currentRules[index][0] == "channel" ? "channels" : currentRules[index][0];
            FilterEditItems editor = new FilterEditItems();
            if (editor.ShowDialog(this) == DialogResult.OK)
            {
                // On cancel the rule stays unchanged.
                currentRules[index][2] = FilterEditItems.ruleItems == "" ? editPlaceholder : FilterEditItems.ruleItems;
                StoreSelectedFilter();
                loading = true;
                FillRulesList(index);
                loading = false;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            editor.Dispose();
        }

        private void rulesList_DoubleClick(object sender, EventArgs e)
        {
            editValuesButton_Click(sender, e);
        }

        private void newRuleButton_Click(object sender, EventArgs e)
        {
            if (SelectedFilter() == null) return;
            // A new condition starts as title-contains with no values yet.
            currentRules.Add(new string[] { "name", "contains", editPlaceholder });
            StoreSelectedFilter();
            loading = true;
            FillRulesList(currentRules.Count - 1);
            loading = false;
        }

        private void deleteRuleButton_Click(object sender, EventArgs e)
        {
            int index = rulesList.SelectedIndex;
            if (index < 0) return;
            currentRules.RemoveAt(index);
            StoreSelectedFilter();
            loading = true;
            FillRulesList(index);
            loading = false;
        }

        private void newFilterButton_Click(object sender, EventArgs e)
        {
            // A new filter starts with rating 1 and no icon change, and its placeholder condition
            // has no values.
            DataRow filter = workFilters.NewRow();
            filter["Name"] = "Új szűrő";
            filter["Rule"] = "name·contains·" + editPlaceholder;
            filter["Effect"] = "1¬#¬";
            workFilters.Rows.Add(filter);
            // The list change is made under loading, and the editor is then filled once by the
            // explicit ShowSelectedFilter call.
            loading = true;
            filtersList.Items.Add(FilterName(filter));
            filtersList.SelectedIndex = filtersList.Items.Count - 1;
            loading = false;
            ShowSelectedFilter();
            nameTextBox.Focus();
            nameTextBox.SelectAll();
        }

        private void deleteFilterButton_Click(object sender, EventArgs e)
        {
            DataRow filter = SelectedFilter();
            if (filter == null) return;
            if (MessageBox.Show("Biztosan törölni szeretnéd a(z) \"" + FilterName(filter) + "\" szűrőt?", "Szűrő törlése", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            int index = filtersList.SelectedIndex;
            // Rows.Remove takes the row out of the copy instead of marking it Deleted, which keeps
            // rows and list items aligned by index.
            workFilters.Rows.Remove(filter);
            loading = true;
            filtersList.Items.RemoveAt(index);
            // Selects the next filter, or the previous one if the last was removed, or -1 when
            // none are left.
            filtersList.SelectedIndex = Math.Min(index, filtersList.Items.Count - 1);
            loading = false;
            ShowSelectedFilter();
        }

        /// <summary>
        /// The edited filters replace the programFilters table and its file; every view is told to
        /// apply them again.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // Stores the editor once more so the selected row matches the controls before it is
            // copied.
            StoreSelectedFilter();
            DataTable programFilters = zzEPGMainForm.EPGDataSetCONN.Tables["programFilters"];
            // Clear raises TableCleared, which Filters watches and uses to mark its list for a
            // reload; the rows are then imported in list order.
            programFilters.Clear();
            for (int i = 0; i < workFilters.Rows.Count; i++)
            {
                programFilters.ImportRow(workFilters.Rows[i]);
            }
            // Marks the imported rows Unchanged so the table holds no pending edits.
            programFilters.AcceptChanges();
            programFilters.WriteXml(zzEPGMainForm.zzEPGdirectory + "\\Data\\programFilters.xml");

            // Rebuilds the filter list now; if the rules or effects differ, its new signature
            // drops the cached results.
            Filters.ReloadMainFilterList();
            WatermarkForm.notify_filtersChanged = true;
            Utils.notifyAllViewsSmallPicsChanged();
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form2_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Tells the main form the window is gone and has just closed.
            zzEPGMainForm.filtersWindowExists = false;
            zzEPGMainForm.filterWindowJustClosed = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The handlers are wired here, before the constructor sets selections, which is why the
        /// constructor and the handlers rely on the loading flag.
        /// </summary>
        private void InitializeComponent()
        {
            this.filtersLabel = new KryptonLabel();
            this.filtersList = new KryptonListBox();
            this.newFilterButton = new KryptonButton();
            this.deleteFilterButton = new KryptonButton();
            this.nameLabel = new KryptonLabel();
            this.nameTextBox = new KryptonTextBox();
            this.rulesLabel = new KryptonLabel();
            this.rulesList = new KryptonListBox();
            this.fieldCombo = new KryptonComboBox();
            this.operatorCombo = new KryptonComboBox();
            this.editValuesButton = new KryptonButton();
            this.newRuleButton = new KryptonButton();
            this.deleteRuleButton = new KryptonButton();
            this.ratingLabel = new KryptonLabel();
            this.ratingCombo = new KryptonComboBox();
            this.iconLabel = new KryptonLabel();
            this.iconCombo = new KryptonComboBox();
            this.kryptonBorderEdge1 = new KryptonBorderEdge();
            this.saveButton = new KryptonButton();
            this.cancelButton = new KryptonButton();
            this.SuspendLayout();
            // 
            // filtersLabel
            // 
            this.filtersLabel.Location = new System.Drawing.Point(8, 8);
            this.filtersLabel.Name = "filtersLabel";
            this.filtersLabel.TabIndex = 0;
            this.filtersLabel.Values.Image = global::WindowsApplication1.Properties.Resources.f_star_small;
            this.filtersLabel.Values.Text = "Kedvencek szűrői:";
            // 
            // filtersList
            // 
            this.filtersList.Location = new System.Drawing.Point(12, 32);
            this.filtersList.Name = "filtersList";
            this.filtersList.Size = new System.Drawing.Size(200, 276);
            this.filtersList.TabIndex = 1;
            this.filtersList.SelectedIndexChanged += new System.EventHandler(this.filtersList_SelectedIndexChanged);
            // 
            // newFilterButton
            // 
            this.newFilterButton.Location = new System.Drawing.Point(12, 314);
            this.newFilterButton.Name = "newFilterButton";
            this.newFilterButton.Size = new System.Drawing.Size(97, 25);
            this.newFilterButton.TabIndex = 2;
            this.newFilterButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_plus_circle;
            this.newFilterButton.Values.Text = "Új szűrő";
            this.newFilterButton.Click += new System.EventHandler(this.newFilterButton_Click);
            // 
            // deleteFilterButton
            // 
            this.deleteFilterButton.Location = new System.Drawing.Point(115, 314);
            this.deleteFilterButton.Name = "deleteFilterButton";
            this.deleteFilterButton.Size = new System.Drawing.Size(97, 25);
            this.deleteFilterButton.TabIndex = 3;
            this.deleteFilterButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_minus_circle;
            this.deleteFilterButton.Values.Text = "Törlés";
            this.deleteFilterButton.Click += new System.EventHandler(this.deleteFilterButton_Click);
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(224, 32);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.TabIndex = 4;
            this.nameLabel.Values.Text = "A szűrő neve:";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(316, 30);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(262, 20);
            this.nameTextBox.TabIndex = 5;
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // rulesLabel
            // 
            this.rulesLabel.Location = new System.Drawing.Point(224, 58);
            this.rulesLabel.Name = "rulesLabel";
            this.rulesLabel.TabIndex = 6;
            this.rulesLabel.Values.Text = "Feltételek (mindnek teljesülnie kell):";
            // 
            // rulesList
            // 
            this.rulesList.Location = new System.Drawing.Point(228, 80);
            this.rulesList.Name = "rulesList";
            this.rulesList.Size = new System.Drawing.Size(350, 110);
            this.rulesList.TabIndex = 7;
            this.rulesList.SelectedIndexChanged += new System.EventHandler(this.rulesList_SelectedIndexChanged);
            this.rulesList.DoubleClick += new System.EventHandler(this.rulesList_DoubleClick);
            // 
            // fieldCombo
            // 
            this.fieldCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fieldCombo.Location = new System.Drawing.Point(228, 196);
            this.fieldCombo.Name = "fieldCombo";
            this.fieldCombo.Size = new System.Drawing.Size(110, 21);
            this.fieldCombo.TabIndex = 8;
            this.fieldCombo.SelectedIndexChanged += new System.EventHandler(this.fieldCombo_SelectedIndexChanged);
            // 
            // operatorCombo
            // 
            this.operatorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.operatorCombo.Location = new System.Drawing.Point(344, 196);
            this.operatorCombo.Name = "operatorCombo";
            this.operatorCombo.Size = new System.Drawing.Size(110, 21);
            this.operatorCombo.TabIndex = 9;
            this.operatorCombo.SelectedIndexChanged += new System.EventHandler(this.operatorCombo_SelectedIndexChanged);
            // 
            // editValuesButton
            // 
            this.editValuesButton.Location = new System.Drawing.Point(460, 194);
            this.editValuesButton.Name = "editValuesButton";
            this.editValuesButton.Size = new System.Drawing.Size(118, 25);
            this.editValuesButton.TabIndex = 10;
            this.editValuesButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_node_insert_next;
            this.editValuesButton.Values.Text = "Értékek...";
            this.editValuesButton.Click += new System.EventHandler(this.editValuesButton_Click);
            // 
            // newRuleButton
            // 
            this.newRuleButton.Location = new System.Drawing.Point(228, 225);
            this.newRuleButton.Name = "newRuleButton";
            this.newRuleButton.Size = new System.Drawing.Size(140, 25);
            this.newRuleButton.TabIndex = 11;
            this.newRuleButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_plus_circle;
            this.newRuleButton.Values.Text = "Új feltétel";
            this.newRuleButton.Click += new System.EventHandler(this.newRuleButton_Click);
            // 
            // deleteRuleButton
            // 
            this.deleteRuleButton.Location = new System.Drawing.Point(374, 225);
            this.deleteRuleButton.Name = "deleteRuleButton";
            this.deleteRuleButton.Size = new System.Drawing.Size(140, 25);
            this.deleteRuleButton.TabIndex = 12;
            this.deleteRuleButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_minus_circle;
            this.deleteRuleButton.Values.Text = "Feltétel törlése";
            this.deleteRuleButton.Click += new System.EventHandler(this.deleteRuleButton_Click);
            // 
            // ratingLabel
            // 
            this.ratingLabel.Location = new System.Drawing.Point(224, 260);
            this.ratingLabel.Name = "ratingLabel";
            this.ratingLabel.TabIndex = 13;
            this.ratingLabel.Values.Text = "Értékelés:";
            // 
            // ratingCombo
            // 
            this.ratingCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ratingCombo.Location = new System.Drawing.Point(316, 258);
            this.ratingCombo.Name = "ratingCombo";
            this.ratingCombo.Size = new System.Drawing.Size(262, 21);
            this.ratingCombo.TabIndex = 14;
            this.ratingCombo.SelectedIndexChanged += new System.EventHandler(this.effect_SelectedIndexChanged);
            // 
            // iconLabel
            // 
            this.iconLabel.Location = new System.Drawing.Point(224, 287);
            this.iconLabel.Name = "iconLabel";
            this.iconLabel.TabIndex = 15;
            this.iconLabel.Values.Text = "Ikon:";
            // 
            // iconCombo
            // 
            this.iconCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.iconCombo.Location = new System.Drawing.Point(316, 285);
            this.iconCombo.Name = "iconCombo";
            this.iconCombo.Size = new System.Drawing.Size(262, 21);
            this.iconCombo.TabIndex = 16;
            this.iconCombo.SelectedIndexChanged += new System.EventHandler(this.effect_SelectedIndexChanged);
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.AutoSize = false;
            this.kryptonBorderEdge1.Location = new System.Drawing.Point(12, 346);
            this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
            this.kryptonBorderEdge1.Size = new System.Drawing.Size(566, 1);
            this.kryptonBorderEdge1.TabIndex = 17;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(328, 354);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(122, 25);
            this.saveButton.TabIndex = 18;
            this.saveButton.Values.Image = global::WindowsApplication1.Properties.Resources.f_tick_circle_frame;
            this.saveButton.Values.Text = "Mentés";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(456, 354);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(122, 25);
            this.cancelButton.TabIndex = 19;
            this.cancelButton.Values.Image = global::WindowsApplication1.Properties.Resources.cancel;
            this.cancelButton.Values.Text = "Mégsem";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(590, 390);
            this.Controls.Add(this.filtersLabel);
            this.Controls.Add(this.filtersList);
            this.Controls.Add(this.newFilterButton);
            this.Controls.Add(this.deleteFilterButton);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.rulesLabel);
            this.Controls.Add(this.rulesList);
            this.Controls.Add(this.fieldCombo);
            this.Controls.Add(this.operatorCombo);
            this.Controls.Add(this.editValuesButton);
            this.Controls.Add(this.newRuleButton);
            this.Controls.Add(this.deleteRuleButton);
            this.Controls.Add(this.ratingLabel);
            this.Controls.Add(this.ratingCombo);
            this.Controls.Add(this.iconLabel);
            this.Controls.Add(this.iconCombo);
            this.Controls.Add(this.kryptonBorderEdge1);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kedvencek szűrői";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form2_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
