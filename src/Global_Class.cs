using System;
using System.IO;

namespace densi_tensao1
{
    /// <summary>
    /// Estado compartilhado entre Form1, config_form e salvar, e a escrita do arquivo CSV.
    /// </summary>
    public class Global_Class
    {
        public static bool _multi_189;
        public static bool sel_multimetro;
        public static string multi_porta = string.Empty;
        public static string caminho_arquivo = string.Empty;
        // Verdadeiro enquanto não há arquivo CSV utilizável.
        public static bool erro_arquivo = true;

        /// <summary>
        /// Acrescenta a linha "campo1;campo2" ao arquivo escolhido. Uma falha de escrita marca
        /// erro_arquivo, para que o próximo Gerar CSV peça outro arquivo.
        /// </summary>
        public void gerar_csv(string campo1, string campo2)
        {
            try
            {
                File.AppendAllText(caminho_arquivo, campo1 + ";" + campo2 + "\r\n");
            }
            catch (Exception)
            {
                erro_arquivo = true;
            }
        }
    }
}
