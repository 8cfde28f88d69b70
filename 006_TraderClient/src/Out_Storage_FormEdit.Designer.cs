namespace TraderClient
{
    partial class Out_Storage_FormEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.p_content = new System.Windows.Forms.Panel();
            this.l_line_2 = new System.Windows.Forms.Label();
            this.gb_outstoragebaseinfo = new System.Windows.Forms.GroupBox();
            this.l_qtydescript = new System.Windows.Forms.Label();
            this.l_ctname = new System.Windows.Forms.Label();
            this.rt_remarks = new System.Windows.Forms.RichTextBox();
            this.ccb_contact = new System.Windows.Forms.ComboBox();
            this.l_remarks = new System.Windows.Forms.Label();
            this.l_puqty = new System.Windows.Forms.Label();
            this.nud_puqty = new System.Windows.Forms.NumericUpDown();
            this.l_telephone = new System.Windows.Forms.Label();
            this.t_telephone = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ccb_warehouse = new System.Windows.Forms.ComboBox();
            this.pb_status = new System.Windows.Forms.ProgressBar();
            this.hsLoadingCircl = new GarriRel.tool.HSLoadingCircle();
            this.l_errnotice = new System.Windows.Forms.Label();
            this.b_ok = new System.Windows.Forms.Button();
            this.chk_savephone = new System.Windows.Forms.CheckBox();
            this.p_content.SuspendLayout();
            this.gb_outstoragebaseinfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_puqty)).BeginInit();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // p_content
            // 
            this.p_content.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.p_content.Controls.Add(this.l_line_2);
            this.p_content.Controls.Add(this.gb_outstoragebaseinfo);
            this.p_content.Controls.Add(this.pb_status);
            this.p_content.Controls.Add(this.hsLoadingCircl);
            this.p_content.Controls.Add(this.l_errnotice);
            this.p_content.Controls.Add(this.b_ok);
            this.p_content.Location = new System.Drawing.Point(2, 25);
            this.p_content.Name = "p_content";
            this.p_content.Size = new System.Drawing.Size(446, 262);
            this.p_content.TabIndex = 64;
            // 
            // l_line_2
            // 
            this.l_line_2.BackColor = System.Drawing.Color.DimGray;
            this.l_line_2.Location = new System.Drawing.Point(-1, 225);
            this.l_line_2.Name = "l_line_2";
            this.l_line_2.Size = new System.Drawing.Size(453, 1);
            this.l_line_2.TabIndex = 61;
            // 
            // gb_outstoragebaseinfo
            // 
            this.gb_outstoragebaseinfo.Controls.Add(this.chk_savephone);
            this.gb_outstoragebaseinfo.Controls.Add(this.l_qtydescript);
            this.gb_outstoragebaseinfo.Controls.Add(this.l_ctname);
            this.gb_outstoragebaseinfo.Controls.Add(this.rt_remarks);
            this.gb_outstoragebaseinfo.Controls.Add(this.ccb_contact);
            this.gb_outstoragebaseinfo.Controls.Add(this.l_remarks);
            this.gb_outstoragebaseinfo.Controls.Add(this.l_puqty);
            this.gb_outstoragebaseinfo.Controls.Add(this.nud_puqty);
            this.gb_outstoragebaseinfo.Controls.Add(this.l_telephone);
            this.gb_outstoragebaseinfo.Controls.Add(this.t_telephone);
            this.gb_outstoragebaseinfo.Controls.Add(this.label2);
            this.gb_outstoragebaseinfo.Controls.Add(this.ccb_warehouse);
            this.gb_outstoragebaseinfo.Location = new System.Drawing.Point(9, 5);
            this.gb_outstoragebaseinfo.Name = "gb_outstoragebaseinfo";
            this.gb_outstoragebaseinfo.Size = new System.Drawing.Size(429, 215);
            this.gb_outstoragebaseinfo.TabIndex = 60;
            this.gb_outstoragebaseinfo.TabStop = false;
            this.gb_outstoragebaseinfo.Text = "交收申请基本信息";
            // 
            // l_qtydescript
            // 
            this.l_qtydescript.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_qtydescript.BackColor = System.Drawing.Color.Transparent;
            this.l_qtydescript.ForeColor = System.Drawing.Color.Black;
            this.l_qtydescript.Location = new System.Drawing.Point(206, 55);
            this.l_qtydescript.Name = "l_qtydescript";
            this.l_qtydescript.Size = new System.Drawing.Size(134, 18);
            this.l_qtydescript.TabIndex = 59;
            this.l_qtydescript.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_ctname
            // 
            this.l_ctname.Location = new System.Drawing.Point(22, 23);
            this.l_ctname.Name = "l_ctname";
            this.l_ctname.Size = new System.Drawing.Size(66, 15);
            this.l_ctname.TabIndex = 41;
            this.l_ctname.Text = "商品名称";
            this.l_ctname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rt_remarks
            // 
            this.rt_remarks.Location = new System.Drawing.Point(93, 149);
            this.rt_remarks.Name = "rt_remarks";
            this.rt_remarks.Size = new System.Drawing.Size(320, 60);
            this.rt_remarks.TabIndex = 4;
            this.rt_remarks.Text = "";
            // 
            // ccb_contact
            // 
            this.ccb_contact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccb_contact.FormattingEnabled = true;
            this.ccb_contact.Location = new System.Drawing.Point(93, 21);
            this.ccb_contact.Name = "ccb_contact";
            this.ccb_contact.Size = new System.Drawing.Size(183, 20);
            this.ccb_contact.TabIndex = 0;
            // 
            // l_remarks
            // 
            this.l_remarks.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_remarks.ForeColor = System.Drawing.Color.Black;
            this.l_remarks.Location = new System.Drawing.Point(22, 151);
            this.l_remarks.Name = "l_remarks";
            this.l_remarks.Size = new System.Drawing.Size(65, 15);
            this.l_remarks.TabIndex = 58;
            this.l_remarks.Text = "备注";
            this.l_remarks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_remarks.UseMnemonic = false;
            // 
            // l_puqty
            // 
            this.l_puqty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_puqty.ForeColor = System.Drawing.Color.Black;
            this.l_puqty.Location = new System.Drawing.Point(22, 55);
            this.l_puqty.Name = "l_puqty";
            this.l_puqty.Size = new System.Drawing.Size(65, 15);
            this.l_puqty.TabIndex = 45;
            this.l_puqty.Text = "交收数量";
            this.l_puqty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_puqty.UseMnemonic = false;
            // 
            // nud_puqty
            // 
            this.nud_puqty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_puqty.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_puqty.Location = new System.Drawing.Point(93, 54);
            this.nud_puqty.Name = "nud_puqty";
            this.nud_puqty.Size = new System.Drawing.Size(107, 21);
            this.nud_puqty.TabIndex = 1;
            this.nud_puqty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_puqty.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nud_puqty_KeyUp);
            // 
            // l_telephone
            // 
            this.l_telephone.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_telephone.ForeColor = System.Drawing.Color.Black;
            this.l_telephone.Location = new System.Drawing.Point(22, 119);
            this.l_telephone.Name = "l_telephone";
            this.l_telephone.Size = new System.Drawing.Size(65, 15);
            this.l_telephone.TabIndex = 48;
            this.l_telephone.Text = "电话";
            this.l_telephone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_telephone.UseMnemonic = false;
            // 
            // t_telephone
            // 
            this.t_telephone.Location = new System.Drawing.Point(92, 117);
            this.t_telephone.MaxLength = 11;
            this.t_telephone.Name = "t_telephone";
            this.t_telephone.Size = new System.Drawing.Size(108, 21);
            this.t_telephone.TabIndex = 3;
            this.t_telephone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.t_telephone_KeyPress);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(22, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 51;
            this.label2.Text = "仓库";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ccb_warehouse
            // 
            this.ccb_warehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccb_warehouse.FormattingEnabled = true;
            this.ccb_warehouse.Location = new System.Drawing.Point(92, 85);
            this.ccb_warehouse.Name = "ccb_warehouse";
            this.ccb_warehouse.Size = new System.Drawing.Size(153, 20);
            this.ccb_warehouse.TabIndex = 2;
            // 
            // pb_status
            // 
            this.pb_status.Location = new System.Drawing.Point(389, 235);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(10, 15);
            this.pb_status.Step = 1;
            this.pb_status.TabIndex = 57;
            this.pb_status.Visible = false;
            // 
            // hsLoadingCircl
            // 
            this.hsLoadingCircl.Active = false;
            this.hsLoadingCircl.BackColor = System.Drawing.Color.Transparent;
            this.hsLoadingCircl.Color = System.Drawing.Color.Red;
            this.hsLoadingCircl.InnerCircleRadius = 5;
            this.hsLoadingCircl.Location = new System.Drawing.Point(256, 232);
            this.hsLoadingCircl.Name = "hsLoadingCircl";
            this.hsLoadingCircl.NumberSpoke = 12;
            this.hsLoadingCircl.OuterCircleRadius = 11;
            this.hsLoadingCircl.RotationSpeed = 100;
            this.hsLoadingCircl.Size = new System.Drawing.Size(40, 29);
            this.hsLoadingCircl.SpokeThickness = 2;
            this.hsLoadingCircl.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.hsLoadingCircl.TabIndex = 56;
            this.hsLoadingCircl.Visible = false;
            // 
            // l_errnotice
            // 
            this.l_errnotice.ForeColor = System.Drawing.Color.SteelBlue;
            this.l_errnotice.Location = new System.Drawing.Point(42, 233);
            this.l_errnotice.Name = "l_errnotice";
            this.l_errnotice.Size = new System.Drawing.Size(218, 23);
            this.l_errnotice.TabIndex = 55;
            this.l_errnotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_errnotice.Visible = false;
            // 
            // b_ok
            // 
            this.b_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_ok.Location = new System.Drawing.Point(310, 233);
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(67, 23);
            this.b_ok.TabIndex = 5;
            this.b_ok.Text = "下一步";
            this.b_ok.UseVisualStyleBackColor = true;
            this.b_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // chk_savephone
            // 
            this.chk_savephone.AutoSize = true;
            this.chk_savephone.Location = new System.Drawing.Point(206, 119);
            this.chk_savephone.Name = "chk_savephone";
            this.chk_savephone.Size = new System.Drawing.Size(48, 16);
            this.chk_savephone.TabIndex = 60;
            this.chk_savephone.Text = "保存";
            this.chk_savephone.UseVisualStyleBackColor = true;
            // 
            // Out_Storage_FormEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(450, 289);
            this.Controls.Add(this.p_content);
            this.KeyPreview = true;
            this.Name = "Out_Storage_FormEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "交收申请";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Out_Storage_FormEdit_KeyPress);
            this.Controls.SetChildIndex(this.p_content, 0);
            this.p_content.ResumeLayout(false);
            this.gb_outstoragebaseinfo.ResumeLayout(false);
            this.gb_outstoragebaseinfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_puqty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel p_content;
        private System.Windows.Forms.ComboBox ccb_warehouse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox t_telephone;
        private System.Windows.Forms.Label l_telephone;
        private System.Windows.Forms.NumericUpDown nud_puqty;
        private System.Windows.Forms.Label l_puqty;
        private System.Windows.Forms.ComboBox ccb_contact;
        private System.Windows.Forms.Label l_ctname;
        private System.Windows.Forms.ProgressBar pb_status;
        private GarriRel.tool.HSLoadingCircle hsLoadingCircl;
        private System.Windows.Forms.Label l_errnotice;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.GroupBox gb_outstoragebaseinfo;
        private System.Windows.Forms.RichTextBox rt_remarks;
        private System.Windows.Forms.Label l_remarks;
        private System.Windows.Forms.Label l_line_2;
        private System.Windows.Forms.Label l_qtydescript;
        private System.Windows.Forms.CheckBox chk_savephone;
        private System.Windows.Forms.Timer timer;
    }
}
