/*
 * Checks the reading side of the main window: its first look, the serial settings dialog, a full
 * 60-cycle read for both reply formats, the error shown when no port is set, and how Parar and
 * Limpar reset the controls and the Global_Class state. Janela.Ler feeds the readings by calling
 * recebeserial directly.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Xunit;
using static densi_tensao1.Tests.Janela;

namespace densi_tensao1.Tests
{
    public class LeituraTestes
    {
        [Fact]
        public void Janela_abre_com_titulo_menus_icone_e_leds_apagados()
        {
            using (Form1 janela = Nova())
            {
                Assert.Equal("Fluke Reader by Exemplo Soluções.", janela.Text);
                Assert.Equal(new[] { "Arquivo", "Sobre" }, janela.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.NotNull(janela.Icon);
                ResourceManager recursos = new ResourceManager("densi_tensao1.Properties.Resources", typeof(Form1).Assembly);
                // A LED counts as off when its centre pixel (8, 8) matches the same pixel of the
                // led0 resource image.
                Color apagado = ((Bitmap)recursos.GetObject("led0")).GetPixel(8, 8);
                foreach (string led in new[] { "pictureBox1", "pictureBox2", "pictureBox3" })
                    Assert.Equal(apagado, ((Bitmap)Achar<PictureBox>(janela, led).Image).GetPixel(8, 8));
            }
        }

        [Fact]
        public void Configuracao_serial_grava_porta_e_modelo_no_ok_e_nada_no_cancelar()
        {
            using (Form1 janela = Nova())
            {
                // Opens the dialog from the menu, fills the port and the Fluke 189 box the same
                // way each time, then ends with the given button, so only that button differs
                // between the two runs.
                Action<string> configurar = botao => Caixas(() => Menu(janela, "Arquivo", "Configuração Serial"), tela =>
                {
                    Achar<ComboBox>(tela, "cb_porta").Text = "/tmp/porta-teste";
                    Achar<CheckBox>(tela, "chk_189").Checked = true;
                    Achar<Button>(tela, botao).PerformClick();
                });
                configurar("btn_cancelar");
                // Cancel leaves the values that Nova reset: an empty port and the model flag
                // false.
                Assert.Equal("", Global_Class.multi_porta);
                Assert.False(Global_Class._multi_189);
                configurar("btn_ok");
                Assert.Equal("/tmp/porta-teste", Global_Class.multi_porta);
                Assert.True(Global_Class._multi_189);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Leitura_de_60_ciclos_mostra_as_tensoes_e_habilita_csv(bool modelo189)
        {
            using (Form1 janela = Nova())
            {
                // A full read shows exactly one box, OK!, and fills lido_tensao with values from
                // 1.000 to 1.590 in steps of 0.010, for both reply formats.
                Assert.Equal(new[] { "OK!" }, Ler(janela, modelo189));
                // One value a line: a Windows text box breaks lines on "\r\n" only.
                Assert.Equal(string.Concat(Enumerable.Range(0, 60).Select(n => Volts(n) + "\r\n")), Achar<TextBox>(janela, "lido_tensao").Text);
                Assert.True(Achar<Button>(janela, "btn_gerarCSV").Enabled);
            }
        }

        [Fact]
        public void Ler_multimetro_sem_porta_configurada_avisa()
        {
            using (Form1 janela = Nova())
            {
                // With multi_porta still empty after Nova, Ler Multimetro shows ERRO! and leaves
                // Parar disabled.
                Assert.Equal(new[] { "ERRO!" }, Caixas(Achar<Button>(janela, "btn_multimetro").PerformClick));
                Assert.False(Achar<Button>(janela, "btn_parar").Enabled);
            }
        }

        [Fact]
        public void Parar_libera_nova_leitura_e_Limpar_zera_buffer_e_contador()
        {
            using (Form1 janela = Nova())
            {
                Button ler = Achar<Button>(janela, "btn_multimetro"), limpar = Achar<Button>(janela, "btn_limpar"), parar = Achar<Button>(janela, "btn_parar");
                TextBox buffer = Achar<TextBox>(janela, "entrada_dados");
                // As a read under way leaves them after the port opened.
                ler.Enabled = false;
                parar.Enabled = true;
                Global_Class.sel_multimetro = true;
                Global_Class._multi_189 = true;
                // One reply cycle in the 189 format is delivered as if the port had received it,
                // and the raw text lands in entrada_dados.
                janela.recebeserial("0\rQM,1.000 VDC\r0\r");
                Assert.Empty(Caixas(parar.PerformClick));
                Assert.True(ler.Enabled);
                Assert.True(limpar.Enabled);
                Assert.Equal("0\rQM,1.000 VDC\r0\r", buffer.Text);
                Assert.Empty(Caixas(limpar.PerformClick));
                Assert.Equal("", buffer.Text);
                // Limpar resets the cycle counter in txt_elemento to 0 and turns sel_multimetro
                // off.
                Assert.Equal("0", Achar<TextBox>(janela, "txt_elemento").Text);
                Assert.False(Global_Class.sel_multimetro);
                // The model chosen in Configuração Serial stays for the next read.
                Assert.True(Global_Class._multi_189);
            }
        }
    }
}
