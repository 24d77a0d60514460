using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Global_Class holds static state and WinForms wants one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace densi_tensao1.Tests
{
    /// <summary>
    /// Form1 as Program creates it, its parts by name, and the modal boxes that a click opens.
    /// </summary>
    static class Janela
    {
        public static Form1 Nova()
        {
            Global_Class._multi_189 = false;
            Global_Class.sel_multimetro = false;
            Global_Class.multi_porta = string.Empty;
            Global_Class.caminho_arquivo = string.Empty;
            Global_Class.erro_arquivo = true;
            Form1 janela = new Form1();
            janela.Show();
            return janela;
        }

        public static T Achar<T>(Control pai, string nome) where T : Control
        {
            return (T)pai.Controls.Find(nome, true).Single();
        }

        public static void Menu(Form janela, params string[] caminho)
        {
            ToolStripItemCollection itens = janela.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string texto in caminho)
            {
                item = itens.OfType<ToolStripMenuItem>().Single(i => i.Text.Replace("&", "") == texto);
                itens = item.DropDownItems;
            }
            item.PerformClick();
        }

        /// <summary>
        /// Runs acao; each modal form that it opens goes to naCaixa (else it is closed). Returns
        /// their titles in order.
        /// </summary>
        public static List<string> Caixas(Action acao, Action<Form> naCaixa = null)
        {
            List<string> titulos = new List<string>();
            HashSet<Form> vistas = new HashSet<Form>();
            Timer relogio = new Timer { Interval = 50 };
            relogio.Tick += (s, e) =>
            {
                foreach (Form caixa in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (caixa.Modal && caixa.Visible && vistas.Add(caixa))
                    {
                        titulos.Add(caixa.Text);
                        (naCaixa ?? (f => f.Close()))(caixa);
                    }
                }
            };
            relogio.Start();
            try { acao(); }
            finally { relogio.Dispose(); }
            return titulos;
        }

        public static string Volts(int n)
        {
            return (1 + n * 0.01).ToString("0.000", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One read as btn_multimetro_Click starts it and the serial handler hands it on: 60 cycles of
        /// the meter's QM and SF 14 replies. Returns the titles of the boxes shown.
        /// </summary>
        public static List<string> Ler(Form1 janela, bool modelo189)
        {
            Global_Class._multi_189 = modelo189;
            Global_Class.sel_multimetro = true;
            return Caixas(() =>
            {
                for (int n = 0; n < 60; n++)
                {
                    janela.recebeserial("0\r" + (modelo189 ? "QM," + Volts(n) + " VDC" : Volts(n) + ",VDC") + "\r0\r");
                }
            });
        }
    }
}
