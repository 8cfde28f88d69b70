namespace TraderClient
{
    partial class DeliverySubmitInvoiceForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.p_bottom = new System.Windows.Forms.Panel();
            this.l_line_2 = new System.Windows.Forms.Label();
            this.pb_status = new System.Windows.Forms.ProgressBar();
            this.l_errnotice = new System.Windows.Forms.Label();
            this.ntLoadingCircle_submit = new GarriRel.tool.HSLoadingCircle();
            this.b_cancle = new System.Windows.Forms.Button();
            this.b_submit = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.t_path = new System.Windows.Forms.TextBox();
            this.b_brows = new System.Windows.Forms.Button();
            this.l_path = new System.Windows.Forms.Label();
            this.ofg_image = new System.Windows.Forms.OpenFileDialog();
            this.p_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_bottom
            // 
            this.p_bottom.Controls.Add(this.l_line_2);
            this.p_bottom.Controls.Add(this.pb_status);
            this.p_bottom.Controls.Add(this.l_errnotice);
            this.p_bottom.Controls.Add(this.ntLoadingCircle_submit);
            this.p_bottom.Controls.Add(this.b_cancle);
            this.p_bottom.Controls.Add(this.b_submit);
            this.p_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_bottom.Location = new System.Drawing.Point(0, 130);
            this.p_bottom.Name = "p_bottom";
            this.p_bottom.Size = new System.Drawing.Size(329, 45);
            this.p_bottom.TabIndex = 1;
            // 
            // l_line_2
            // 
            this.l_line_2.BackColor = System.Drawing.Color.DimGray;
            this.l_line_2.Location = new System.Drawing.Point(-6, 2);
            this.l_line_2.Name = "l_line_2";
            this.l_line_2.Size = new System.Drawing.Size(660, 1);
            this.l_line_2.TabIndex = 15;
            // 
            // pb_status
            // 
            this.pb_status.Location = new System.Drawing.Point(143, 18);
            this.pb_status.Name = "pb_status";
            this.pb_status.Size = new System.Drawing.Size(11, 15);
            this.pb_status.Step = 1;
            this.pb_status.TabIndex = 14;
            this.pb_status.Visible = false;
            // 
            // l_errnotice
            // 
            this.l_errnotice.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_errnotice.ForeColor = System.Drawing.Color.Black;
            this.l_errnotice.Location = new System.Drawing.Point(7, 3);
            this.l_errnotice.Name = "l_errnotice";
            this.l_errnotice.Size = new System.Drawing.Size(119, 42);
            this.l_errnotice.TabIndex = 13;
            this.l_errnotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ntLoadingCircle_submit
            // 
            this.ntLoadingCircle_submit.Active = false;
            this.ntLoadingCircle_submit.BackColor = System.Drawing.Color.Transparent;
            this.ntLoadingCircle_submit.Color = System.Drawing.Color.Red;
            this.ntLoadingCircle_submit.InnerCircleRadius = 5;
            this.ntLoadingCircle_submit.Location = new System.Drawing.Point(121, 11);
            this.ntLoadingCircle_submit.Name = "ntLoadingCircle_submit";
            this.ntLoadingCircle_submit.NumberSpoke = 12;
            this.ntLoadingCircle_submit.OuterCircleRadius = 11;
            this.ntLoadingCircle_submit.RotationSpeed = 100;
            this.ntLoadingCircle_submit.Size = new System.Drawing.Size(34, 25);
            this.ntLoadingCircle_submit.SpokeThickness = 2;
            this.ntLoadingCircle_submit.StylePreset = GarriRel.tool.HSLoadingCircle.StylePresets.MacOSX;
            this.ntLoadingCircle_submit.TabIndex = 12;
            this.ntLoadingCircle_submit.Visible = false;
            // 
            // b_cancle
            // 
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_cancle.Location = new System.Drawing.Point(254, 12);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(70, 27);
            this.b_cancle.TabIndex = 1;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // b_submit
            // 
            this.b_submit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_submit.Location = new System.Drawing.Point(163, 12);
            this.b_submit.Name = "b_submit";
            this.b_submit.Size = new System.Drawing.Size(70, 27);
            this.b_submit.TabIndex = 0;
            this.b_submit.Text = "提交";
            this.b_submit.UseVisualStyleBackColor = true;
            this.b_submit.Click += new System.EventHandler(this.b_submit_Click);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // t_path
            // 
            this.t_path.Location = new System.Drawing.Point(66, 54);
            this.t_path.Name = "t_path";
            this.t_path.ReadOnly = true;
            this.t_path.Size = new System.Drawing.Size(193, 21);
            this.t_path.TabIndex = 2;
            // 
            // b_brows
            // 
            this.b_brows.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.b_brows.Location = new System.Drawing.Point(276, 53);
            this.b_brows.Name = "b_brows";
            this.b_brows.Size = new System.Drawing.Size(39, 21);
            this.b_brows.TabIndex = 3;
            this.b_brows.Text = "浏览";
            this.b_brows.UseVisualStyleBackColor = true;
            this.b_brows.Click += new System.EventHandler(this.b_brows_Click);
            // 
            // l_path
            // 
            this.l_path.AutoSize = true;
            this.l_path.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_path.ForeColor = System.Drawing.Color.Black;
            this.l_path.Location = new System.Drawing.Point(19, 57);
            this.l_path.Name = "l_path";
            this.l_path.Size = new System.Drawing.Size(29, 12);
            this.l_path.TabIndex = 6;
            this.l_path.Text = "路径";
            this.l_path.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.l_path.UseMnemonic = false;
            // 
            // ofg_image
            // 
            this.ofg_image.FileName = "上传发票";
            this.ofg_image.Filter = "jpg files(*.jpg)|*.jpg|png files(*.png)|*.png|jpeg files(*.jpeg)|*.jpeg|bmp files(*.bmp)|*.bmp|gif files(*.gif)|*.gif|All files(*.*)|*.*";
            // 
            // DeliverySubmitInvoiceForm
            // 
            this.AcceptButton = this.b_submit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_cancle;
            this.ClientSize = new System.Drawing.Size(329, 175);
            this.Controls.Add(this.l_path);
            this.Controls.Add(this.b_brows);
            this.Controls.Add(this.t_path);
            this.Controls.Add(this.p_bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeliverySubmitInvoiceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "上传发票";
            this.p_bottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel p_bottom;
        private System.Windows.Forms.Button b_submit;
        private System.Windows.Forms.Button b_cancle;
        private GarriRel.tool.HSLoadingCircle ntLoadingCircle_submit;
        private System.Windows.Forms.Label l_errnotice;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ProgressBar pb_status;
        private System.Windows.Forms.Label l_line_2;
        private System.Windows.Forms.TextBox t_path;
        private System.Windows.Forms.Button b_brows;
        private System.Windows.Forms.Label l_path;
        private System.Windows.Forms.OpenFileDialog ofg_image;
    }
}
