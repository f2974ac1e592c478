// An example host: it does the ERP host's part and no more. With no arguments it shows the
// BELMEVEL control in a window; with "MethodName Parameter1 Parameter2" it creates the control,
// calls that public method by name and prints what it returns.
using System;
using System.Windows.Forms;
using SOLTENIA;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        if (args.Length == 0)
        {
            Form window = new Form { Text = "BELMEVEL" };
            window.Controls.Add(new BELMEVEL { Dock = DockStyle.Fill });
            Application.Run(window);
            return;
        }
        BELMEVEL control = new BELMEVEL();
        object[] parameters = { args.Length > 1 ? args[1] : "", args.Length > 2 ? args[2] : "" };
        Console.WriteLine(typeof(BELMEVEL).GetMethod(args[0]).Invoke(control, parameters));
    }
}
