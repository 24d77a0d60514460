/*
 * Drives the menu dialogs of the main window. Abrir Arquivo must show a file's text exactly, Sobre
 * must show the assembly version, and both Sair paths must close and dispose the window.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static densi_tensao1.Tests.Janela;

namespace densi_tensao1.Tests
{
    public class DialogosTestes
    {
        [Fact]
        public void Abrir_arquivo_mostra_o_texto_do_csv_gerado()
        {
            string arquivo = Path.GetTempFileName();
            using (Form1 janela = Nova())
            {
                Global_Class.caminho_arquivo = arquivo;
                // Two lines appended with the same writer that Gerar CSV uses give the file the
                // text 1;1.000 and 2;1.010, each ending in \r\n.
                new Global_Class().gerar_csv("1", "1.000");
                new Global_Class().gerar_csv("2", "1.010");
                string mostrado = null;
                Caixas(() => Menu(janela, "Arquivo", "Abrir", "Abrir Arquivo"), caixa =>
                {
                    if (caixa is abrir)
                    {
                        // Clicked after this tick, so the file dialog's own loop meets the next ticks.
                        caixa.BeginInvoke(new MethodInvoker(() =>
                        {
                            Achar<Button>(caixa, "btn_abrir").PerformClick();
                            mostrado = Achar<TextBox>(caixa, "txt_arquivo").Text;
                            caixa.Close();
                        }));
                        return;
                    }
                    // Any other modal form seen here is the file dialog: its editable combo box
                    // takes the path and its Open button confirms it.
                    caixa.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = arquivo;
                    caixa.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                });
                // mostrado is set only inside the posted callback, so it stays null if the abrir
                // form never got its click.
                Assert.Equal(File.ReadAllText(arquivo), mostrado);
            }
            File.Delete(arquivo);
        }

        [Fact]
        public void Sobre_mostra_a_versao_do_assembly()
        {
            using (Form1 janela = Nova())
            {
                string versao = null;
                Caixas(() => Menu(janela, "Sobre", "Sobre"), caixa =>
                {
                    versao = Achar<Label>(caixa, "labelVersao").Text;
                    caixa.Close();
                });
                Assert.Equal("Versão " + typeof(Form1).Assembly.GetName().Version, versao);
            }
        }

        [Fact]
        public void Sair_no_botao_e_no_menu_fecha_a_janela()
        {
            // There is no using block because the click itself is expected to dispose the window,
            // which IsDisposed then confirms.
            Form1 janela = Nova();
            Caixas(Achar<Button>(janela, "btn_sair").PerformClick);
            Assert.True(janela.IsDisposed);
            janela = Nova();
            Caixas(() => Menu(janela, "Arquivo", "Sair"));
            Assert.True(janela.IsDisposed);
        }
    }
}
