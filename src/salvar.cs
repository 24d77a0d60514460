/*
 * Picks the CSV path that Global_Class.gerar_csv appends to. The path can be typed or chosen
 * through a save dialog, and OK copies it into Global_Class and clears erro_arquivo.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace densi_tensao1
{
    /// <summary>
    /// Escolha do arquivo CSV em que Gerar CSV escreve. Form1 guarda uma instância e a mostra
    /// de novo a cada pedido.
    /// </summary>
    public class salvar : Form
    {
        private TextBox txt_caminho;
        private Button btn_procurar;
        private Button btn_ok;
        private Button btn_cancelar;
        private SaveFileDialog salva_arquivo;

        public salvar()
        {
            InitializeComponent();
            txt_caminho.Text = Global_Class.caminho_arquivo;
        }

        private void InitializeComponent()
        {
            this.txt_caminho = new TextBox();
            this.btn_procurar = new Button();
            this.btn_ok = new Button();
            this.btn_cancelar = new Button();
            this.salva_arquivo = new SaveFileDialog();
            this.SuspendLayout();
            // 
            // txt_caminho
            // 
            this.txt_caminho.Location = new Point(12, 12);
            this.txt_caminho.Name = "txt_caminho";
            this.txt_caminho.Size = new Size(300, 20);
            this.txt_caminho.TabIndex = 0;
            // 
            // btn_procurar
            // 
            this.btn_procurar.Location = new Point(318, 10);
            this.btn_procurar.Name = "btn_procurar";
            this.btn_procurar.Size = new Size(75, 23);
            this.btn_procurar.TabIndex = 1;
            this.btn_procurar.Text = "Procurar";
            this.btn_procurar.UseVisualStyleBackColor = true;
            this.btn_procurar.Click += new EventHandler(this.btn_procurar_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new Point(237, 45);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.TabIndex = 2;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);
            // 
            // btn_cancelar
            // 
            this.btn_cancelar.Location = new Point(318, 45);
            this.btn_cancelar.Name = "btn_cancelar";
            this.btn_cancelar.Size = new Size(75, 23);
            this.btn_cancelar.TabIndex = 3;
            this.btn_cancelar.Text = "Cancelar";
            this.btn_cancelar.UseVisualStyleBackColor = true;
            this.btn_cancelar.Click += new EventHandler(this.btn_cancelar_Click);
            // 
            // salva_arquivo
            // 
            this.salva_arquivo.DefaultExt = "csv";
            this.salva_arquivo.Filter = "Arquivos CSV (*.csv)|*.csv";
            this.salva_arquivo.OverwritePrompt = false;
            // 
            // salvar
            // 
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancelar;
            this.ClientSize = new Size(405, 80);
            this.Controls.Add(this.txt_caminho);
            this.Controls.Add(this.btn_procurar);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "salvar";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Salvar em:";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The save dialog asks nothing when an existing file is chosen, so later exports add lines
        /// to that file.
        /// </summary>
        private void btn_procurar_Click(object sender, EventArgs e)
        {
            if (salva_arquivo.ShowDialog() == DialogResult.OK)
            {
                txt_caminho.Text = salva_arquivo.FileName;
            }
        }

        /// <summary>
        /// An empty box leaves the saved path and erro_arquivo as they were; while erro_arquivo is
        /// still true, the next Gerar CSV opens this dialog again.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (txt_caminho.Text != "")
            {
                Global_Class.caminho_arquivo = txt_caminho.Text;
                Global_Class.erro_arquivo = false;
            }
            Close();
        }

        /// <summary>
        /// Fecha sem mudar nada: a caixa volta ao arquivo já escolhido.
        /// </summary>
        private void btn_cancelar_Click(object sender, EventArgs e)
        {
            txt_caminho.Text = Global_Class.caminho_arquivo;
            Close();
        }
    }
}
