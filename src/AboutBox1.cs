using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace densi_tensao1
{
    /// <summary>
    /// Sobre: título, versão, direitos, empresa e descrição lidos dos atributos do assembly.
    /// </summary>
    public class AboutBox1 : Form
    {
        private Label labelTitulo;
        private Label labelVersao;
        private Label labelDireitos;
        private Label labelEmpresa;
        private TextBox textBoxDescricao;
        private Button okButton;

        public AboutBox1()
        {
            InitializeComponent();
            Assembly programa = Assembly.GetExecutingAssembly();
            string titulo = atributo<AssemblyTitleAttribute>(programa, x => x.Title);
            this.Text = "Sobre " + titulo;
            this.labelTitulo.Text = titulo;
            this.labelVersao.Text = "Versão " + programa.GetName().Version.ToString();
            this.labelDireitos.Text = atributo<AssemblyCopyrightAttribute>(programa, x => x.Copyright);
            this.labelEmpresa.Text = atributo<AssemblyCompanyAttribute>(programa, x => x.Company);
            this.textBoxDescricao.Text = atributo<AssemblyDescriptionAttribute>(programa, x => x.Description);
        }

        /// <summary>
        /// Returns the chosen property of the first attribute of type T on the assembly, or an
        /// empty string when none is declared; for example, with no AssemblyCompanyAttribute,
        /// labelEmpresa stays blank.
        /// </summary>
        static string atributo<T>(Assembly programa, Func<T, string> valor) where T : Attribute
        {
            object[] lista = programa.GetCustomAttributes(typeof(T), false);
            return lista.Length == 0 ? "" : valor((T)lista[0]);
        }

        private void InitializeComponent()
        {
            this.labelTitulo = new Label();
            this.labelVersao = new Label();
            this.labelDireitos = new Label();
            this.labelEmpresa = new Label();
            this.textBoxDescricao = new TextBox();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // labelTitulo
            // 
            this.labelTitulo.Location = new Point(12, 12);
            this.labelTitulo.Name = "labelTitulo";
            this.labelTitulo.Size = new Size(300, 17);
            this.labelTitulo.TabIndex = 0;
            // 
            // labelVersao
            // 
            this.labelVersao.Location = new Point(12, 35);
            this.labelVersao.Name = "labelVersao";
            this.labelVersao.Size = new Size(300, 17);
            this.labelVersao.TabIndex = 1;
            // 
            // labelDireitos
            // 
            this.labelDireitos.Location = new Point(12, 58);
            this.labelDireitos.Name = "labelDireitos";
            this.labelDireitos.Size = new Size(300, 17);
            this.labelDireitos.TabIndex = 2;
            // 
            // labelEmpresa
            // 
            this.labelEmpresa.Location = new Point(12, 81);
            this.labelEmpresa.Name = "labelEmpresa";
            this.labelEmpresa.Size = new Size(300, 17);
            this.labelEmpresa.TabIndex = 3;
            // 
            // textBoxDescricao
            // 
            this.textBoxDescricao.Location = new Point(12, 104);
            this.textBoxDescricao.Multiline = true;
            this.textBoxDescricao.Name = "textBoxDescricao";
            this.textBoxDescricao.ReadOnly = true;
            this.textBoxDescricao.ScrollBars = ScrollBars.Vertical;
            this.textBoxDescricao.Size = new Size(300, 80);
            this.textBoxDescricao.TabIndex = 4;
            this.textBoxDescricao.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.Cancel;
            this.okButton.Location = new Point(237, 193);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            // 
            // AboutBox1
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(324, 228);
            this.Controls.Add(this.labelTitulo);
            this.Controls.Add(this.labelVersao);
            this.Controls.Add(this.labelDireitos);
            this.Controls.Add(this.labelEmpresa);
            this.Controls.Add(this.textBoxDescricao);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
