namespace TraderClient
{
    partial class TradeOrderForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private GarriRel.tool.TabControlEx tce_orders;
        private System.Windows.Forms.TabPage tp_openorder;
        private System.Windows.Forms.TabPage tp_closeorder;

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
            this.tce_orders = new GarriRel.tool.TabControlEx();
            this.tp_openorder = new System.Windows.Forms.TabPage();
            this.tp_closeorder = new System.Windows.Forms.TabPage();
            this.tce_orders.SuspendLayout();
            this.SuspendLayout();
            // 
            // tce_orders
            // 
            this.tce_orders.ArrowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(79)))), ((int)(((byte)(125)))));
            this.tce_orders.Controls.Add(this.tp_openorder);
            this.tce_orders.Controls.Add(this.tp_closeorder);
            this.tce_orders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tce_orders.Location = new System.Drawing.Point(0, 0);
            this.tce_orders.Name = "tce_orders";
            this.tce_orders.SelectedIndex = 0;
            this.tce_orders.Size = new System.Drawing.Size(1045, 313);
            this.tce_orders.TabIndex = 0;
            // 
            // tp_openorder
            // 
            this.tp_openorder.Location = new System.Drawing.Point(4, 26);
            this.tp_openorder.Name = "tp_openorder";
            this.tp_openorder.Padding = new System.Windows.Forms.Padding(3);
            this.tp_openorder.Size = new System.Drawing.Size(1037, 283);
            this.tp_openorder.TabIndex = 0;
            this.tp_openorder.Text = "订立";
            this.tp_openorder.UseVisualStyleBackColor = true;
            // 
            // tp_closeorder
            // 
            this.tp_closeorder.Location = new System.Drawing.Point(4, 26);
            this.tp_closeorder.Name = "tp_closeorder";
            this.tp_closeorder.Padding = new System.Windows.Forms.Padding(3);
            this.tp_closeorder.Size = new System.Drawing.Size(1037, 283);
            this.tp_closeorder.TabIndex = 1;
            this.tp_closeorder.Text = "调期";
            this.tp_closeorder.UseVisualStyleBackColor = true;
            // 
            // TradeOrderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1045, 313);
            this.Controls.Add(this.tce_orders);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.Name = "TradeOrderForm";
            this.TabText = "成交单";
            this.Text = "成交单";
            this.tce_orders.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
