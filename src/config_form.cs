/*
 * Lets the user pick the serial port and mark the meter as a Fluke 189, and stores both in
 * Global_Class statics only when OK is pressed.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;

namespace densi_tensao1
{
    /// <summary>
    /// Configuração Serial: a porta e o modelo do multímetro que Ler Multimetro usa.
    /// </summary>
    public class config_form : Form
    {
        private Label label1;
        private ComboBox cb_porta;
        private CheckBox chk_189;
        private Button btn_ok;
        private Button btn_cancelar;

        /// <summary>
        /// Port names are listed once, when the form is built; the box is then preset to the saved
        /// port, which can be typed freely and need not be in the list.
        /// </summary>
        public config_form()
        {
            InitializeComponent();
            cb_porta.Items.AddRange(SerialPort.GetPortNames());
            cb_porta.Text = Global_Class.multi_porta;
            chk_189.Checked = Global_Class._multi_189;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cb_porta = new ComboBox();
            this.chk_189 = new CheckBox();
            this.btn_ok = new Button();
            this.btn_cancelar = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Porta:";
            // 
            // cb_porta
            // 
            this.cb_porta.Location = new Point(60, 12);
            this.cb_porta.Name = "cb_porta";
            this.cb_porta.Size = new Size(177, 21);
            this.cb_porta.TabIndex = 1;
            // 
            // chk_189
            // 
            this.chk_189.AutoSize = true;
            this.chk_189.Location = new Point(60, 42);
            this.chk_189.Name = "chk_189";
            this.chk_189.Size = new Size(140, 17);
            this.chk_189.TabIndex = 2;
            this.chk_189.Text = "Fluke 189 (9600 baud)";
            this.chk_189.UseVisualStyleBackColor = true;
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new Point(81, 72);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.TabIndex = 3;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);
            // 
            // btn_cancelar
            // 
            this.btn_cancelar.Location = new Point(162, 72);
            this.btn_cancelar.Name = "btn_cancelar";
            this.btn_cancelar.Size = new Size(75, 23);
            this.btn_cancelar.TabIndex = 4;
            this.btn_cancelar.Text = "Cancelar";
            this.btn_cancelar.UseVisualStyleBackColor = true;
            this.btn_cancelar.Click += new EventHandler(this.btn_cancelar_Click);
            // 
            // config_form
            // 
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancelar;
            this.ClientSize = new Size(249, 107);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_porta);
            this.Controls.Add(this.chk_189);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "config_form";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Configuração Serial";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            Global_Class.multi_porta = cb_porta.Text;
            Global_Class._multi_189 = chk_189.Checked;
            Close();
        }

        private void btn_cancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
