using System.Windows.Forms;

namespace WindowsApplication1
{
    partial class FilterEditItems
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ruleItemList = new ComponentFactory.Krypton.Toolkit.KryptonListBox();
            this.ruleItemTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.editItemsCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.editItemsOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonBorderEdge1 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.addRuleItem = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.removeRuleItem = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.SuspendLayout();
            // 
            // ruleItemList
            // 
            this.ruleItemList.Location = new System.Drawing.Point(12, 46);
            this.ruleItemList.Name = "ruleItemList";
            this.ruleItemList.Size = new System.Drawing.Size(198, 110);
            this.ruleItemList.StateCommon.Item.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ruleItemList.TabIndex = 0;
            // 
            // ruleItemTextBox
            // 
            this.ruleItemTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.ruleItemTextBox.Location = new System.Drawing.Point(216, 46);
            this.ruleItemTextBox.Name = "ruleItemTextBox";
            this.ruleItemTextBox.Size = new System.Drawing.Size(122, 18);
            this.ruleItemTextBox.StateCommon.Content.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ruleItemTextBox.TabIndex = 1;
            this.ruleItemTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ruleItemTextBox_KeyDown);
            // 
            // editItemsCancel
            // 
            this.editItemsCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.editItemsCancel.Location = new System.Drawing.Point(216, 169);
            this.editItemsCancel.Name = "editItemsCancel";
            this.editItemsCancel.Size = new System.Drawing.Size(122, 25);
            this.editItemsCancel.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.editItemsCancel.TabIndex = 2;
            this.editItemsCancel.Text = "Mégsem";
            this.editItemsCancel.Values.ExtraText = "";
            this.editItemsCancel.Values.Image = global::WindowsApplication1.Properties.Resources.cancel;
            this.editItemsCancel.Values.ImageStates.ImageCheckedNormal = null;
            this.editItemsCancel.Values.ImageStates.ImageCheckedPressed = null;
            this.editItemsCancel.Values.ImageStates.ImageCheckedTracking = null;
            this.editItemsCancel.Values.Text = "Mégsem";
            // 
            // editItemsOK
            // 
            this.editItemsOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.editItemsOK.Location = new System.Drawing.Point(88, 169);
            this.editItemsOK.Name = "editItemsOK";
            this.editItemsOK.Size = new System.Drawing.Size(122, 25);
            this.editItemsOK.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.editItemsOK.TabIndex = 2;
            this.editItemsOK.Text = "OK";
            this.editItemsOK.Values.ExtraText = "";
            this.editItemsOK.Values.Image = global::WindowsApplication1.Properties.Resources.f_tick_circle_frame;
            this.editItemsOK.Values.ImageStates.ImageCheckedNormal = null;
            this.editItemsOK.Values.ImageStates.ImageCheckedPressed = null;
            this.editItemsOK.Values.ImageStates.ImageCheckedTracking = null;
            this.editItemsOK.Values.Text = "OK";
            this.editItemsOK.Click += new System.EventHandler(this.editItemsOK_Click);
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.AutoSize = false;
            this.kryptonBorderEdge1.Location = new System.Drawing.Point(12, 162);
            this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
            this.kryptonBorderEdge1.Size = new System.Drawing.Size(326, 1);
            this.kryptonBorderEdge1.TabIndex = 3;
            this.kryptonBorderEdge1.Text = "kryptonBorderEdge1";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.AutoSize = false;
            this.kryptonLabel1.Location = new System.Drawing.Point(8, 4);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(326, 36);
            this.kryptonLabel1.StateCommon.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.kryptonLabel1.TabIndex = 4;
            this.kryptonLabel1.Text = "Add hozzá egyesével azokat a neveket a listához, amiket \r\nszeretnél használni a f" +
    "eltételében:";
            this.kryptonLabel1.Values.ExtraText = "";
            this.kryptonLabel1.Values.Image = global::WindowsApplication1.Properties.Resources.f_node_insert_next;
            this.kryptonLabel1.Values.Text = "Add hozzá egyesével azokat a neveket a listához, amiket \r\nszeretnél használni a f" +
    "eltételében:";
            // 
            // addRuleItem
            // 
            this.addRuleItem.Location = new System.Drawing.Point(216, 70);
            this.addRuleItem.Name = "addRuleItem";
            this.addRuleItem.Size = new System.Drawing.Size(122, 25);
            this.addRuleItem.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.addRuleItem.TabIndex = 5;
            this.addRuleItem.Text = "Hozzáadás";
            this.addRuleItem.Values.ExtraText = "";
            this.addRuleItem.Values.Image = global::WindowsApplication1.Properties.Resources.f_plus_circle;
            this.addRuleItem.Values.ImageStates.ImageCheckedNormal = null;
            this.addRuleItem.Values.ImageStates.ImageCheckedPressed = null;
            this.addRuleItem.Values.ImageStates.ImageCheckedTracking = null;
            this.addRuleItem.Values.Text = "Hozzáadás";
            this.addRuleItem.Click += new System.EventHandler(this.addRuleItem_Click);
            // 
            // removeRuleItem
            // 
            this.removeRuleItem.Location = new System.Drawing.Point(216, 101);
            this.removeRuleItem.Name = "removeRuleItem";
            this.removeRuleItem.Size = new System.Drawing.Size(122, 25);
            this.removeRuleItem.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.removeRuleItem.TabIndex = 5;
            this.removeRuleItem.Text = "Eltávolítás";
            this.removeRuleItem.Values.ExtraText = "";
            this.removeRuleItem.Values.Image = global::WindowsApplication1.Properties.Resources.f_minus_circle;
            this.removeRuleItem.Values.ImageStates.ImageCheckedNormal = null;
            this.removeRuleItem.Values.ImageStates.ImageCheckedPressed = null;
            this.removeRuleItem.Values.ImageStates.ImageCheckedTracking = null;
            this.removeRuleItem.Values.Text = "Eltávolítás";
            this.removeRuleItem.Click += new System.EventHandler(this.removeRuleItem_Click);
            // 
            // FilterEditItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.editItemsCancel;
            this.ClientSize = new System.Drawing.Size(350, 206);
            this.Controls.Add(this.removeRuleItem);
            this.Controls.Add(this.addRuleItem);
            this.Controls.Add(this.kryptonLabel1);
            this.Controls.Add(this.kryptonBorderEdge1);
            this.Controls.Add(this.editItemsOK);
            this.Controls.Add(this.editItemsCancel);
            this.Controls.Add(this.ruleItemTextBox);
            this.Controls.Add(this.ruleItemList);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterEditItems";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FilterEditItems_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonListBox ruleItemList;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox ruleItemTextBox;
        private ComponentFactory.Krypton.Toolkit.KryptonButton editItemsCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton editItemsOK;
        private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton addRuleItem;
        private ComponentFactory.Krypton.Toolkit.KryptonButton removeRuleItem;
    }
}
