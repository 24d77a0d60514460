/*
 * Reads a series of readings from a multimeter over a serial port and writes them to a CSV file.
 * Clicking the read button opens the port, sends "ID\r" on the first open and "QM\r" each time,
 * and starts two 500 ms timers that take turns sending "SF 14\r" and "QM\r". Received text arrives
 * on the port's event thread and is marshalled with BeginInvoke into entrada_dados. Its
 * TextChanged handler closes the port once 181 '\r'-separated pieces exist and pulls 60 voltages
 * into volt[1..60]. The CSV button then writes those values through Global_Class.gerar_csv. The
 * fields a, i, cont, volt and elemento carry state between these handlers.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using densi_tensao1.Properties;

namespace densi_tensao1
{
    public class Form1 : Form
    {
        private IContainer components = null;
        private GroupBox groupBox1;
        private Button btn_parar;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Label label8;
        private Label label7;
        private Label label6;
        private PictureBox pictureBox3;
        private GroupBox groupBox3;
        private TextBox entrada_dados;
        private Timer timer1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem arquivoToolStripMenuItem;
        private ToolStripMenuItem configuraçãoSerialToolStripMenuItem;
        private ToolStripMenuItem sobreToolStripMenuItem;
        private ToolStripMenuItem sobreToolStripMenuItem1;
        private Button btn_gerarCSV;
        private Button btn_multimetro;
        private Button btn_limpar;
        private TextBox lido_tensao;
        private GroupBox groupBox4;
        private Button btn_sair;
        private Timer timer_fluke;
        private Timer timer_linha;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem salvarToolStripMenuItem;
        private ToolStripMenuItem salvarEmToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem sairToolStripMenuItem;
        private ToolStripMenuItem abrirToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem abrirArquivoToolStripMenuItem;
        private Label label5;
        private TextBox txt_elemento;
        private PictureBox pictureBox4;

        int n_linhas;
        string[] aux2;
        string[] recorte;
        string[] linhas;
        int i;
        /// <summary>
        /// Sends "ID\r" at open while it is 0 or less, and lets TextChanged capture identifica
        /// while it is below 1. It ends at 61 after a read and goes back to 0 only in reset.
        /// </summary>
        int a;
        int cont;
        int conta_elemento;

        SerialPort serialcom = new SerialPort();
        string bfrecebe = string.Empty;
        string[] identifica = new string[5];
        /// <summary>
        /// Each of these arrays has 63 slots, but only indexes 1 to 60 are filled, so slot 0 and
        /// the last two stay null.
        /// </summary>
        string[] elemento = new string[63];
        string[] densidade = new string[63];
       string[] volt = new string[63];
        string recebido = string.Empty;
        string[] aux = new string[63];
        /// <summary>
        /// Set once when the form is built; btn_gerarCSV_Click reads it again from Global_Class
        /// through atualizar before using it.
        /// </summary>
        bool existe = Global_Class.erro_arquivo;
        string linha_multimetro = string.Empty;
        string hora_leitura = string.Empty;
        string multimetro_porta = string.Empty;
        string densimetro_porta = string.Empty;
        string dados = string.Empty;
        /// <summary>
        /// Both dialogs are created once and reused on every ShowDialog call, so any state they
        /// hold lasts between openings.
        /// </summary>
        salvar salva = new salvar();
        abrir abre = new abrir();



        public Form1()
        {
            InitializeComponent();
            // Subscribed once, here, so every Open of the same serialcom reuses this handler
            // without adding it again.
            serialcom.DataReceived += new SerialDataReceivedEventHandler(serialcom_DataReceived);
        }

        /// <summary>
        /// components owns the three timers created in InitializeComponent, so they are disposed
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three timers tick every 500 ms. btn_parar, btn_gerarCSV and btn_limpar start
        /// disabled until a read opens or finishes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            this.groupBox1 = new GroupBox();
            this.btn_sair = new Button();
            this.pictureBox3 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.pictureBox1 = new PictureBox();
            this.btn_parar = new Button();
            this.groupBox3 = new GroupBox();
            this.txt_elemento = new TextBox();
            this.btn_gerarCSV = new Button();
            this.btn_limpar = new Button();
            this.pictureBox4 = new PictureBox();
            this.btn_multimetro = new Button();
            this.entrada_dados = new TextBox();
            this.timer1 = new Timer(this.components);
            this.menuStrip1 = new MenuStrip();
            this.arquivoToolStripMenuItem = new ToolStripMenuItem();
            this.configuraçãoSerialToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.salvarToolStripMenuItem = new ToolStripMenuItem();
            this.salvarEmToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.abrirToolStripMenuItem = new ToolStripMenuItem();
            this.abrirArquivoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.sairToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.sobreToolStripMenuItem = new ToolStripMenuItem();
            this.sobreToolStripMenuItem1 = new ToolStripMenuItem();
            this.lido_tensao = new TextBox();
            this.groupBox4 = new GroupBox();
            this.label5 = new Label();
            this.timer_fluke = new Timer(this.components);
            this.timer_linha = new Timer(this.components);
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_sair);
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Location = new Point(591, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(122, 208);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Status Comunicação";
            // 
            // btn_sair
            // 
            this.btn_sair.Location = new Point(0, 156);
            this.btn_sair.Name = "btn_sair";
            this.btn_sair.Size = new Size(113, 39);
            this.btn_sair.TabIndex = 16;
            this.btn_sair.Text = "Sair";
            this.btn_sair.UseVisualStyleBackColor = true;
            this.btn_sair.Click += new EventHandler(this.btn_sair_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Resources.led0;
            this.pictureBox3.Location = new Point(13, 113);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(16, 19);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 16;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resources.led0;
            this.pictureBox2.Location = new Point(13, 69);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(16, 19);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 15;
            this.pictureBox2.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(35, 69);
            this.label8.Name = "label8";
            this.label8.Size = new Size(63, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Recebendo";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(35, 113);
            this.label7.Name = "label7";
            this.label7.Size = new Size(67, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Transmitindo";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(35, 23);
            this.label6.Name = "label6";
            this.label6.Size = new Size(66, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Porta Aberta";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.led0;
            this.pictureBox1.Location = new Point(13, 23);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(16, 19);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // btn_parar
            // 
            this.btn_parar.Enabled = false;
            this.btn_parar.Location = new Point(312, 103);
            this.btn_parar.Name = "btn_parar";
            this.btn_parar.Size = new Size(113, 23);
            this.btn_parar.TabIndex = 2;
            this.btn_parar.Text = "Parar Recebimento";
            this.btn_parar.UseVisualStyleBackColor = true;
            this.btn_parar.Click += new EventHandler(this.btn_parar_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txt_elemento);
            this.groupBox3.Controls.Add(this.btn_gerarCSV);
            this.groupBox3.Controls.Add(this.btn_limpar);
            this.groupBox3.Controls.Add(this.pictureBox4);
            this.groupBox3.Controls.Add(this.btn_multimetro);
            this.groupBox3.Controls.Add(this.entrada_dados);
            this.groupBox3.Controls.Add(this.btn_parar);
            this.groupBox3.Location = new Point(12, 27);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(434, 208);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Recebimento";
            // 
            // txt_elemento
            // 
            this.txt_elemento.BackColor = Color.DarkSeaGreen;
            this.txt_elemento.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txt_elemento.Location = new Point(219, 37);
            this.txt_elemento.Name = "txt_elemento";
            this.txt_elemento.Size = new Size(57, 26);
            this.txt_elemento.TabIndex = 11;
            this.txt_elemento.Text = "00";
            this.txt_elemento.TextAlign = HorizontalAlignment.Center;
            // 
            // btn_gerarCSV
            // 
            this.btn_gerarCSV.Enabled = false;
            this.btn_gerarCSV.Location = new Point(312, 156);
            this.btn_gerarCSV.Name = "btn_gerarCSV";
            this.btn_gerarCSV.Size = new Size(113, 39);
            this.btn_gerarCSV.TabIndex = 1;
            this.btn_gerarCSV.Text = "Gerar CSV";
            this.btn_gerarCSV.UseVisualStyleBackColor = true;
            this.btn_gerarCSV.Click += new EventHandler(this.btn_gerarCSV_Click);
            // 
            // btn_limpar
            // 
            this.btn_limpar.Enabled = false;
            this.btn_limpar.Location = new Point(315, 64);
            this.btn_limpar.Name = "btn_limpar";
            this.btn_limpar.Size = new Size(113, 23);
            this.btn_limpar.TabIndex = 10;
            this.btn_limpar.Text = "Limpar";
            this.btn_limpar.UseVisualStyleBackColor = true;
            this.btn_limpar.Click += new EventHandler(this.btn_limpar_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Resources._179_icon;
            this.pictureBox4.Location = new Point(206, 19);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(100, 176);
            this.pictureBox4.TabIndex = 11;
            this.pictureBox4.TabStop = false;
            // 
            // btn_multimetro
            // 
            this.btn_multimetro.ImageKey = "(none)";
            this.btn_multimetro.Location = new Point(315, 23);
            this.btn_multimetro.Name = "btn_multimetro";
            this.btn_multimetro.Size = new Size(113, 23);
            this.btn_multimetro.TabIndex = 5;
            this.btn_multimetro.Text = "Ler Multimetro";
            this.btn_multimetro.UseVisualStyleBackColor = true;
            this.btn_multimetro.Click += new EventHandler(this.btn_multimetro_Click);
            // 
            // entrada_dados
            // 
            this.entrada_dados.Location = new Point(6, 19);
            this.entrada_dados.Multiline = true;
            this.entrada_dados.Name = "entrada_dados";
            this.entrada_dados.RightToLeft = RightToLeft.No;
            this.entrada_dados.ScrollBars = ScrollBars.Vertical;
            this.entrada_dados.Size = new Size(194, 176);
            this.entrada_dados.TabIndex = 0;
            this.entrada_dados.TextChanged += new EventHandler(this.entrada_dados_TextChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.arquivoToolStripMenuItem,
            this.sobreToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(725, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // arquivoToolStripMenuItem
            // 
            this.arquivoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.configuraçãoSerialToolStripMenuItem,
            this.toolStripMenuItem1,
            this.salvarToolStripMenuItem,
            this.toolStripMenuItem2,
            this.abrirToolStripMenuItem,
            this.toolStripMenuItem4,
            this.sairToolStripMenuItem,
            this.toolStripMenuItem3});
            this.arquivoToolStripMenuItem.Name = "arquivoToolStripMenuItem";
            this.arquivoToolStripMenuItem.Size = new Size(61, 20);
            this.arquivoToolStripMenuItem.Text = "Arquivo";
            // 
            // configuraçãoSerialToolStripMenuItem
            // 
            this.configuraçãoSerialToolStripMenuItem.Image = Resources.rs232;
            this.configuraçãoSerialToolStripMenuItem.Name = "configuraçãoSerialToolStripMenuItem";
            this.configuraçãoSerialToolStripMenuItem.Size = new Size(177, 22);
            this.configuraçãoSerialToolStripMenuItem.Text = "Configuração Serial";
            this.configuraçãoSerialToolStripMenuItem.Click += new EventHandler(this.configuraçãoSerialToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(174, 6);
            // 
            // salvarToolStripMenuItem
            // 
            this.salvarToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.salvarEmToolStripMenuItem});
            this.salvarToolStripMenuItem.Name = "salvarToolStripMenuItem";
            this.salvarToolStripMenuItem.Size = new Size(177, 22);
            this.salvarToolStripMenuItem.Text = "&Salvar";
            // 
            // salvarEmToolStripMenuItem
            // 
            this.salvarEmToolStripMenuItem.Name = "salvarEmToolStripMenuItem";
            this.salvarEmToolStripMenuItem.Size = new Size(128, 22);
            this.salvarEmToolStripMenuItem.Text = "Salvar em:";
            this.salvarEmToolStripMenuItem.Click += new EventHandler(this.salvarEmToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(174, 6);
            // 
            // abrirToolStripMenuItem
            // 
            this.abrirToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.abrirArquivoToolStripMenuItem});
            this.abrirToolStripMenuItem.Name = "abrirToolStripMenuItem";
            this.abrirToolStripMenuItem.Size = new Size(177, 22);
            this.abrirToolStripMenuItem.Text = "&Abrir";
            // 
            // abrirArquivoToolStripMenuItem
            // 
            this.abrirArquivoToolStripMenuItem.Name = "abrirArquivoToolStripMenuItem";
            this.abrirArquivoToolStripMenuItem.Size = new Size(145, 22);
            this.abrirArquivoToolStripMenuItem.Text = "Abrir Arquivo";
            this.abrirArquivoToolStripMenuItem.Click += new EventHandler(this.abrirArquivoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new Size(174, 6);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.Size = new Size(177, 22);
            this.sairToolStripMenuItem.Text = "&Sair";
            this.sairToolStripMenuItem.Click += new EventHandler(this.sairToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(174, 6);
            // 
            // sobreToolStripMenuItem
            // 
            this.sobreToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.sobreToolStripMenuItem1});
            this.sobreToolStripMenuItem.Name = "sobreToolStripMenuItem";
            this.sobreToolStripMenuItem.Size = new Size(49, 20);
            this.sobreToolStripMenuItem.Text = "Sobre";
            // 
            // sobreToolStripMenuItem1
            // 
            this.sobreToolStripMenuItem1.Name = "sobreToolStripMenuItem1";
            this.sobreToolStripMenuItem1.Size = new Size(104, 22);
            this.sobreToolStripMenuItem1.Text = "Sobre";
            this.sobreToolStripMenuItem1.Click += new EventHandler(this.sobreToolStripMenuItem1_Click);
            // 
            // lido_tensao
            // 
            this.lido_tensao.Location = new Point(19, 32);
            this.lido_tensao.Multiline = true;
            this.lido_tensao.Name = "lido_tensao";
            this.lido_tensao.ScrollBars = ScrollBars.Vertical;
            this.lido_tensao.Size = new Size(66, 154);
            this.lido_tensao.TabIndex = 12;
            this.lido_tensao.TextAlign = HorizontalAlignment.Center;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lido_tensao);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Location = new Point(458, 27);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(116, 208);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Arquivos CSV";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 16);
            this.label5.Name = "label5";
            this.label5.Size = new Size(59, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Tensão (V)";
            // 
            // timer_fluke
            // 
            this.timer_fluke.Interval = 500;
            this.timer_fluke.Tick += new EventHandler(this.timer_fluke_Tick);
            // 
            // timer_linha
            // 
            this.timer_linha.Interval = 500;
            this.timer_linha.Tick += new EventHandler(this.timer_linha_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(725, 247);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Fluke Reader by Exemplo Soluções.";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// SerialPort raises this event on a thread other than the UI thread, so the text is passed
        /// to recebeserial through BeginInvoke rather than written to the controls here.
        /// </summary>
        private void serialcom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            bfrecebe = serialcom.ReadExisting();
            this.BeginInvoke(new fdelegate(recebeserial), new object[] { bfrecebe });
        }

        public delegate void fdelegate(string a);
        /// <summary>
        /// Appending to entrada_dados.Text raises entrada_dados_TextChanged, which does the line
        /// counting. The receive LED stays lit until timer1 next ticks.
        /// </summary>
        public void recebeserial(string dados)
        {
            this.recebido = dados;
            this.entrada_dados.Text += dados;
            pictureBox2.Image = Resources.led3;
            timer1.Enabled = true;
        }

        /// <summary>
        /// The port closes but sel_multimetro stays set, so text typed into entrada_dados is still
        /// parsed until Limpar calls reset.
        /// </summary>
        private void btn_parar_Click(object sender, EventArgs e)
        {
            serialcom.Close();
            btn_multimetro.Enabled = true;
            pictureBox1.Image = Resources.led0;
            btn_limpar.Enabled = true;
            timer_fluke.Enabled = false;
            timer_linha.Enabled = false;
        }
        /// <summary>
        /// Clearing sel_multimetro makes entrada_dados_TextChanged ignore further text. Setting a
        /// to 0 makes the next open send "ID\r" again. The meter model chosen in Configuração
        /// Serial stays.
        /// </summary>
        public void reset()
        {
            Global_Class.sel_multimetro = false;
            entrada_dados.Text = "";
            a = 0;
            cont = 0;
            i = 0;
        }
        /// <summary>
        /// Lights the transmit LED; timer1 turns it off again 500 ms later.
        /// </summary>
        public void pede_dados(string parametro)
        {
            serialcom.Write(parametro);
            pictureBox3.Image = Resources.led2;
            timer1.Enabled = true;
        }
        /// <summary>
        /// The callers here ignore the return value and read the existe field instead.
        /// </summary>
        public bool atualizar()
        {
            existe = Global_Class.erro_arquivo;
            return existe;
        }
        /// <summary>
        /// A single shot: it clears both activity LEDs and then stops itself, until the next send
        /// or receive enables it again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            pictureBox2.Image = Resources.led0;
            pictureBox3.Image = Resources.led0;
            timer1.Enabled = false;
        }

        private void configuraçãoSerialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            config_form tela_config = new config_form();
            tela_config.ShowDialog();
        }

        private void entrada_dados_TextChanged(object sender, EventArgs e)
        {
         
            
            if (Global_Class.sel_multimetro)
            {
                // Runs only before a is raised to 1. Piece 1 of this split is later written as the
                // CSV header.
                if (a < 1) { identifica = entrada_dados.Text.Split('\r'); }

                
                if (Global_Class._multi_189)
                {
                    linhas = entrada_dados.Text.Split('\r');
                    n_linhas = linhas.Length;
                    

                    // The loop below reads pieces up to index 178, so this threshold makes sure
                    // they exist. Clearing the text at the end raises this handler again, but ""
                    // splits into one piece, so nothing happens.
                    if (n_linhas >= 181)
                    {
                        serialcom.Close();
                        btn_multimetro.Enabled = true;
                        btn_parar.Enabled = false;
                        pictureBox1.Image = Resources.led0;
                        btn_limpar.Enabled = true;
                        timer_fluke.Enabled = false;
                        timer_linha.Enabled = false;
                        a = 1;
                        
                        // Takes every third piece, with i = 1, 4, 7 … 178, which gives 60 readings
                        // stored in volt[1] to volt[60]. The pieces in between are skipped.
                        for (i = 1; i <= 180;i+= 3 )
                        {
                            aux[a] = linhas[i];
                            recorte = aux[a].Split(' ');
                            aux2 = recorte[0].Split(',');
                            // For this model the voltage is the field after the first comma of the
                            // first space-separated token. A line with no comma throws
                            // IndexOutOfRange here.
                            volt[a] = aux2[1];
                            lido_tensao.Text += volt[a] + "\r\n";
                            elemento[a] = a.ToString();
                            a++;
                        }
                        btn_gerarCSV.Enabled = true;
                        entrada_dados.Text = "";
                        MessageBox.Show("Multimetro lido com sucesso!", "OK!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                if (!Global_Class._multi_189)
                {
                    linhas = entrada_dados.Text.Split('\r');
                    n_linhas = linhas.Length;

                    if (n_linhas >= 181)
                    {
                        serialcom.Close();
                        btn_multimetro.Enabled = true;
                        btn_parar.Enabled = false;
                        pictureBox1.Image = Resources.led0;
                        btn_limpar.Enabled = true;
                        timer_fluke.Enabled = false;
                        timer_linha.Enabled = false;
                        a = 1;

                        for (i = 1; i <= 180; i += 3)
                        {
                            aux[a] = linhas[i];
                            recorte = aux[a].Split(' ');
                            aux2 = recorte[0].Split(',');
                            // For this model the voltage is the text before the first comma of the
                            // first space-separated token. For a token "x,y" the other branch
                            // would take "y" and this one takes "x". A token with no comma is kept
                            // whole.
                            volt[a] = aux2[0];
                            lido_tensao.Text += volt[a] + "\r\n";
                            elemento[a] = a.ToString();
                            a++;
                        }

                        btn_gerarCSV.Enabled = true;
                        entrada_dados.Text = "";
                        MessageBox.Show("Multimetro lido com sucesso!", "OK!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        
                    }
                
                }
            }
        }

        /// <summary>
        /// Also sets the on-screen cycle counter back to zero. volt and elemento keep their values.
        /// </summary>
        private void btn_limpar_Click(object sender, EventArgs e)
        {
            reset();
            conta_elemento = 0;
            txt_elemento.Text = conta_elemento.ToString();
        }

        private void btn_gerarCSV_Click(object sender, EventArgs e)
        {

            atualizar();

            // When existe is true after the refresh, the CSV is not written here, and the method
            // falls through to the save dialog.
            if (existe)
            {
                atualizar();
            }
            if (!existe)
            {
                Global_Class ad = new Global_Class();
                // volt[59] is filled only by a complete read. reset does not clear volt, so values
                // from an earlier read also pass this check.
                if (volt[59] != null)
                {
                    cont = 1;
                    serialcom.Close();
                    // 63 - 3 = 60, so the loop writes rows 1 to 60, one per reading.
                    n_linhas = elemento.Length - 3 ;
                    // identifica starts as five nulls. If no reply was captured at open, the first
                    // argument here is null.
                    ad.gerar_csv(identifica[1], "by contato@leitor.example");
                    ad.gerar_csv("Gerado em:", "");
                
                   
                    btn_gerarCSV.Enabled = false;


                    while (n_linhas != 0)
                    {

                        ad.gerar_csv(elemento[cont], volt[cont]);
                        n_linhas--;
                        cont++;
                    }
                    lido_tensao.Text = "";
                    this.existe = true;
                    // Setting a back to 0 makes the next open send "ID\r" and capture the header
                    // again.
                    reset();
                    return;

                }
                else
                {
                    MessageBox.Show("Sem dados para gerar arquivo", "ERRO!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

            }
            salva.ShowDialog();
        }
        

        private void sairToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btn_multimetro_Click(object sender, EventArgs e)
        {
            Global_Class.sel_multimetro = true;
            
            multimetro_porta = Global_Class.multi_porta;


            try
            {
                // SerialPort does not allow PortName to change while the port is open, so it is
                // closed first.
                if (serialcom.IsOpen)
                {
                    serialcom.Close();

                }
                serialcom.PortName = multimetro_porta;
                
                
                    // The model flag picks only the baud rate, 9600 or 115200. Parity, data bits
                    // and stop bits are the same for both.
                    if (Global_Class._multi_189)
                    {
                        serialcom.BaudRate = 9600;
                    }
                    if (!Global_Class._multi_189)
                    {
                        serialcom.BaudRate = 115200;
                    }
                    serialcom.Parity = Parity.None;
                    serialcom.DataBits = 8;
                    serialcom.StopBits = StopBits.One;

                serialcom.Open();
                
                btn_multimetro.Enabled = false;
                btn_gerarCSV.Enabled = false;
                btn_limpar.Enabled = false;
                btn_parar.Enabled = true;
                pictureBox1.Image = Resources.led1;
                timer1.Enabled = true;

                if (Global_Class._multi_189)
                {
                    // The MessageBox is modal and keeps processing messages, so replies to "ID\r"
                    // can reach entrada_dados while a is still 0. That is when identifica gets
                    // captured.
                    if (a <= 0)
                    {
                        pede_dados("ID\r");
                        MessageBox.Show("Porta de comunicação aberta com sucesso!", "OK!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        a = 1;
                    }
                    
                    pede_dados("QM\r");
                    
                    // The text is cleared after the requests so that the line count in TextChanged
                    // starts from the replies that follow. timer_linha then starts the alternating
                    // cycle.
                    entrada_dados.Text = "";
                    timer_linha.Enabled = true;

                }
                if (!Global_Class._multi_189)
                {
                    if (a <= 0)
                    {
                        pede_dados("ID\r");
                        MessageBox.Show("Porta de comunicação aberta com sucesso!", "OK!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        a = 1;
                    }

                    pede_dados("QM\r");

                    entrada_dados.Text = "";
                    timer_linha.Enabled = true;
                }


            }
            catch
            {
                MessageBox.Show("Verifique as Configurações da Porta Serial", "ERRO!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btn_parar.Enabled = false;
            }
        }

        private void btn_sair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This timer and timer_linha each enable the other and disable themselves, so "SF 14\r"
        /// and "QM\r" alternate about every 500 ms.
        /// </summary>
        private void timer_fluke_Tick(object sender, EventArgs e)
        {
            pede_dados("QM\r");
            timer_fluke.Enabled = false;
            timer_linha.Enabled = true;
        }

        private void timer_linha_Tick(object sender, EventArgs e)
        {
            pede_dados("SF 14\r");
            timer_fluke.Enabled = true;
            timer_linha.Enabled = false;
            // Counts one step per "SF 14\r" sent. It is only reset by btn_limpar.
            conta_elemento++;
            txt_elemento.Text = conta_elemento.ToString();
        }

        private void sobreToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AboutBox1 informa = new AboutBox1();
            informa.ShowDialog();
        }

        private void salvarEmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            salva.ShowDialog();
        }

        private void sairToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            salva.ShowDialog();
           
        }

        private void abrirArquivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abre.ShowDialog();
        }
    }
}
