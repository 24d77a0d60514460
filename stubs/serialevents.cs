// Launcher standing in for the part of a serial driver that Mono 6.8 leaves out, not part of the program:
// Mono never raises SerialPort.DataReceived. About every 20 ms a background thread raises it (SerialPort's
// internal OnDataReceived, by reflection) on each open SerialPort held in a field of an open form while
// bytes wait to be read; then the program's entry point runs as usual.
// Build: mcs -r:System.Windows.Forms -out:serialevents.exe serialevents.cs
// Use:   mono serialevents.exe PROGRAM.exe (with MONO_PATH set to the program's folder)
using System;
using System.Collections;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

static class serialevents
{
    const BindingFlags membros = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    [STAThread]
    static void Main(string[] args)
    {
        Assembly programa = Assembly.LoadFrom(args[0]);
        MethodInfo avisa = typeof(SerialPort).GetMethod("OnDataReceived", membros, null,
            new[] { typeof(SerialDataReceivedEventArgs) }, null);
        ConstructorInfo chegou = typeof(SerialDataReceivedEventArgs).GetConstructor(membros, null,
            new[] { typeof(SerialData) }, null);
        Thread vigia = new Thread(() =>
        {
            while (true)
            {
                Thread.Sleep(20);
                try
                {
                    foreach (Form forma in new ArrayList(Application.OpenForms))
                        foreach (FieldInfo campo in forma.GetType().GetFields(membros))
                        {
                            SerialPort porta = campo.GetValue(forma) as SerialPort;
                            if (porta != null && porta.IsOpen && porta.BytesToRead > 0)
                                avisa.Invoke(porta, new[] { chegou.Invoke(new object[] { SerialData.Chars }) });
                        }
                }
                catch (Exception)
                {
                    // A form or port that closed meanwhile: try again on the next round.
                }
            }
        });
        vigia.IsBackground = true;
        vigia.Start();
        programa.EntryPoint.Invoke(null, null);
    }
}
