/*
 * Builds the editor's controls and layout: category combo box, name box, completion mark,
 * top-priority checkbox above the position list, description box and save button. It also wires
 * the save, completion, checkbox and list handlers, and Dispose releases the components container.
 */
namespace Time_Coordinator
{
    partial class editor
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.t_name = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.t_kath = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.t_lipr = new System.Windows.Forms.ListBox();
            this.t_tpri = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.t_desc = new System.Windows.Forms.RichTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.bt_save = new System.Windows.Forms.Button();
            this.t_chec = new Time_Coordinator.checkmark();
            this.SuspendLayout();
            // 
            // t_name
            // 
            this.t_name.Location = new System.Drawing.Point(177, 48);
            this.t_name.Name = "t_name";
            this.t_name.Size = new System.Drawing.Size(141, 20);
            this.t_name.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(230, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Name";
            // 
            // t_kath
            // 
            this.t_kath.FormattingEnabled = true;
            this.t_kath.Location = new System.Drawing.Point(12, 48);
            this.t_kath.Name = "t_kath";
            this.t_kath.Size = new System.Drawing.Size(141, 21);
            this.t_kath.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(55, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Kathegory";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(342, 25);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "completed";
            // 
            // t_lipr
            // 
            this.t_lipr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.t_lipr.FormattingEnabled = true;
            this.t_lipr.Location = new System.Drawing.Point(418, 69);
            this.t_lipr.Name = "t_lipr";
            this.t_lipr.Size = new System.Drawing.Size(145, 277);
            this.t_lipr.TabIndex = 11;
            this.t_lipr.SelectedIndexChanged += new System.EventHandler(this.t_lipr_SelectedIndexChanged);
            // 
            // t_tpri
            // 
            this.t_tpri.AutoSize = true;
            this.t_tpri.Location = new System.Drawing.Point(453, 48);
            this.t_tpri.Name = "t_tpri";
            this.t_tpri.Size = new System.Drawing.Size(74, 17);
            this.t_tpri.TabIndex = 10;
            this.t_tpri.Text = "top priority";
            this.t_tpri.UseVisualStyleBackColor = true;
            this.t_tpri.CheckedChanged += new System.EventHandler(this.t_tpri_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(471, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Priority";
            // 
            // t_desc
            // 
            this.t_desc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.t_desc.Location = new System.Drawing.Point(12, 124);
            this.t_desc.Name = "t_desc";
            this.t_desc.Size = new System.Drawing.Size(385, 177);
            this.t_desc.TabIndex = 37;
            this.t_desc.Text = "";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(33, 101);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(60, 13);
            this.label22.TabIndex = 36;
            this.label22.Text = "Description";
            // 
            // bt_save
            // 
            this.bt_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.bt_save.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_save.Location = new System.Drawing.Point(133, 315);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(144, 34);
            this.bt_save.TabIndex = 38;
            this.bt_save.Text = "save / update";
            this.bt_save.UseVisualStyleBackColor = false;
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // t_chec
            // 
            this.t_chec.BackColor = System.Drawing.Color.DarkGray;
            this.t_chec.Location = new System.Drawing.Point(344, 41);
            this.t_chec.Name = "t_chec";
            this.t_chec.Size = new System.Drawing.Size(53, 51);
            this.t_chec.Status = false;
            this.t_chec.TabIndex = 8;
            this.t_chec.UseVisualStyleBackColor = false;
            this.t_chec.Click += new System.EventHandler(this.t_chec_Click);
            // 
            // editor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 358);
            this.Controls.Add(this.bt_save);
            this.Controls.Add(this.t_desc);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.t_lipr);
            this.Controls.Add(this.t_tpri);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.t_chec);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.t_name);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.t_kath);
            this.Controls.Add(this.label1);
            this.Name = "editor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
