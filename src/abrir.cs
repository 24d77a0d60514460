/*
 * Shows the full text of a file picked in an open-file dialog filtered to CSV or all files, in a
 * read-only box without word wrap.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace densi_tensao1
{
    /// <summary>
    /// Abrir Arquivo: mostra o texto de um arquivo, como um CSV gerado antes. Form1 guarda uma
    /// instância e a mostra de novo a cada pedido.
    /// </summary>
    public class abrir : Form
    {
        private Button btn_abrir;
        private TextBox txt_arquivo;
        private OpenFileDialog abre_arquivo;

        public abrir()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btn_abrir = new Button();
            this.txt_arquivo = new TextBox();
            this.abre_arquivo = new OpenFileDialog();
            this.SuspendLayout();
            // 
            // btn_abrir
            // 
            this.btn_abrir.Location = new Point(12, 12);
            this.btn_abrir.Name = "btn_abrir";
            this.btn_abrir.Size = new Size(113, 23);
            this.btn_abrir.TabIndex = 0;
            this.btn_abrir.Text = "Abrir Arquivo";
            this.btn_abrir.UseVisualStyleBackColor = true;
            this.btn_abrir.Click += new EventHandler(this.btn_abrir_Click);
            // 
            // txt_arquivo
            // 
            this.txt_arquivo.Location = new Point(12, 41);
            this.txt_arquivo.Multiline = true;
            this.txt_arquivo.Name = "txt_arquivo";
            this.txt_arquivo.ReadOnly = true;
            this.txt_arquivo.ScrollBars = ScrollBars.Both;
            this.txt_arquivo.Size = new Size(360, 300);
            this.txt_arquivo.TabIndex = 1;
            this.txt_arquivo.WordWrap = false;
            // 
            // abre_arquivo
            // 
            this.abre_arquivo.Filter = "Arquivos CSV (*.csv)|*.csv|Todos os arquivos (*.*)|*.*";
            // 
            // abrir
            // 
            this.ClientSize = new Size(384, 353);
            this.Controls.Add(this.btn_abrir);
            this.Controls.Add(this.txt_arquivo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "abrir";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Abrir Arquivo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only an OK in the dialog replaces the box contents with the whole file; cancelling keeps
        /// whatever was shown before.
        /// </summary>
        private void btn_abrir_Click(object sender, EventArgs e)
        {
            if (abre_arquivo.ShowDialog() == DialogResult.OK)
            {
                txt_arquivo.Text = File.ReadAllText(abre_arquivo.FileName);
            }
        }
    }
}
