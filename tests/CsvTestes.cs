/*
 * Checks Gerar CSV through the main window. The first export after a read only asks for a file,
 * and the next one writes a header and the sixty readings. A failed write turns erro_arquivo back
 * on, and having no readings gives an error box. Each test builds a fresh window with Nova, which
 * resets the Global_Class statics.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static densi_tensao1.Tests.Janela;

namespace densi_tensao1.Tests
{
    public class CsvTestes
    {
        /// <summary>
        /// Gives a unique path in the temp folder that does not exist yet, so File.Exists shows
        /// whether anything was written.
        /// </summary>
        static string Temporario()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
        }

        [Fact]
        public void Gerar_csv_pede_o_arquivo_e_depois_escreve_as_62_linhas()
        {
            string arquivo = Temporario();
            using (Form1 janela = Nova())
            {
                Ler(janela, true);
                Button gerar = Achar<Button>(janela, "btn_gerarCSV");
                Assert.Equal(new[] { "Salvar em:" }, Caixas(gerar.PerformClick, salva =>
                {
                    Achar<TextBox>(salva, "txt_caminho").Text = arquivo;
                    Achar<Button>(salva, "btn_ok").PerformClick();
                }));
                // The click that opened Salvar em: wrote nothing; only the second click, with
                // erro_arquivo now false, creates the file.
                Assert.False(File.Exists(arquivo));
                Assert.Empty(Caixas(gerar.PerformClick));
                string[] linhas = File.ReadAllLines(arquivo);
                Assert.Equal(62, linhas.Length);
                Assert.EndsWith(";by contato@leitor.example", linhas[0]);
                Assert.Equal("Gerado em:;", linhas[1]);
                // Two header lines come before the data, so reading n sits at index n + 1: the
                // third line holds 1;1.000 and the last holds 60;1.590.
                for (int n = 1; n <= 60; n++)
                    Assert.Equal(n + ";" + Volts(n - 1), linhas[n + 1]);
                // After an export the reading box is emptied, while the meter model set by Ler
                // stays.
                Assert.Equal("", Achar<TextBox>(janela, "lido_tensao").Text);
                Assert.True(Global_Class._multi_189);
            }
            File.Delete(arquivo);
        }

        [Fact]
        public void Gerar_csv_sem_leituras_avisa_e_nao_escreve()
        {
            string arquivo = Temporario();
            using (Form1 janela = Nova())
            {
                Global_Class.caminho_arquivo = arquivo;
                Global_Class.erro_arquivo = false;
                Button gerar = Achar<Button>(janela, "btn_gerarCSV");
                gerar.Enabled = true;
                Assert.Equal(new[] { "ERRO!" }, Caixas(gerar.PerformClick));
                Assert.False(File.Exists(arquivo));
            }
        }

        [Fact]
        public void Arquivo_que_nao_pode_ser_escrito_faz_o_proximo_Gerar_csv_abrir_salvar()
        {
            // The folder part is a fresh GUID that does not exist, so File.AppendAllText throws
            // and gerar_csv sets erro_arquivo without showing any message box.
            string arquivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "leitura.csv");
            using (Form1 janela = Nova())
            {
                Ler(janela, false);
                Global_Class.caminho_arquivo = arquivo;
                Global_Class.erro_arquivo = false;
                Button gerar = Achar<Button>(janela, "btn_gerarCSV");
                Assert.Empty(Caixas(gerar.PerformClick));
                Assert.True(Global_Class.erro_arquivo);
                // An export leaves Gerar CSV disabled; Salvar em: shows the same dialog.
                gerar.Enabled = true;
                Assert.Equal(new[] { "Salvar em:" }, Caixas(gerar.PerformClick, salva =>
                {
                    Achar<TextBox>(salva, "txt_caminho").Text = "outro.csv";
                    Achar<Button>(salva, "btn_cancelar").PerformClick();
                }));
                // Cancelling in Salvar em: drops the typed outro.csv and keeps both the old path
                // and the error flag.
                Assert.Equal(arquivo, Global_Class.caminho_arquivo);
                Assert.True(Global_Class.erro_arquivo);
            }
        }
    }
}
