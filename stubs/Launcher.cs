// Stand-in for the suite's Acer.Empowering.Framework.Launcher.exe, which can't be had here: one window
// captioned like the suite's, showing the module it was started with, or that message 0x0903 names,
// and writing each module it shows to standard output.
namespace Acer.Empowering
{
	using System;
	using System.Windows.Forms;

	public class Launcher : Form, IMessageFilter
	{
		Label module = new Label();

		Launcher(string id)
		{
			this.Text = "Acer Empowering Technology";
			this.Controls.Add(module);
			ShowModule(id);
			Application.AddMessageFilter(this);
		}

		void ShowModule(string id)
		{
			module.Text = id;
			Console.WriteLine(id);
		}

		// Under Mono a posted message comes out of the message loop with the X window as HWnd.
		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg != 0x0903)
				return false;
			ShowModule(m.WParam.ToString());
			return true;
		}

		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(new Launcher(args[0]));
		}
	}
}
