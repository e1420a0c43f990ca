namespace eLockStandA
{
	using System;
	using System.Diagnostics;
  using System.Threading;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Security;
	using System.ComponentModel;
	using System.Resources;
	using Acer.Empowering;
	using Microsoft.Win32;
	
	
	public class QuickLauncher : System.Windows.Forms.Form
  {
		readonly int id = 3000; // ID at Empowering Technology to excute eLock.
		readonly string strETFCaption = "Acer Empowering Technology";
		readonly string strETFexecName = @"Acer.Empowering.Framework.Launcher.exe";

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
  	public QuickLauncher()
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      LaunchControl();
		}

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        if (components != null) {
          components.Dispose();
        }
      }
      
			base.Dispose(disposing);
    }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(QuickLauncher));
			// 
			// QuickLauncher
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.Text = "QuickLauncher";
			this.ControlBox = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ClientSize = new System.Drawing.Size(0, 0);
			this.AutoScale = false;
			this.Name = "QuickLauncher";
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
       this.Activated += new System.EventHandler(formActivated);
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new QuickLauncher());
		}
    // Launch/Focus e-Lock
		void LaunchControl()
		{
			IntPtr hWnd = (IntPtr)WIN32.FindWindow(null, strETFCaption);
			if(hWnd==IntPtr.Zero) // Not find
			{
				// Find ETF path from registry
				string strETFfolder = null;
				RegistryKey rk = Registry.LocalMachine.OpenSubKey(
					@"Software\Acer\Empowering Technology 2.0\Framework",
					false
					);
				if(rk==null)
					return;
				try
				{
					// A missing BaseFolder value makes ToString throw, and the catch turns that
					// into a quiet exit.
					strETFfolder = rk.GetValue("BaseFolder").ToString();
					if(strETFfolder==null)
						return;
				}
				catch
				{
					return;
				}
				finally
				{
					rk.Close();
				}
				// Start ETF Launcher
				Process sp = new Process();
				sp.StartInfo.WorkingDirectory = strETFfolder;
				sp.StartInfo.FileName = strETFexecName; 
				sp.StartInfo.Arguments = id.ToString();
				sp.Start();
				// Check if ETF started up, and try to re-focus on it.
				int i=0, c=0;
				// Polls at most six times, about 3 seconds in all. If the window never appears, c
				// stays 0 and the focus calls below get a zero handle.
				while((c=WIN32.FindWindow(null, strETFCaption)) == 0)
				{
					Thread.Sleep(500);
					i++;
					if(i>5)
					{
						break;
					}
				}
				// Focus
				WIN32.ShowWindow((IntPtr)c, 1);
				WIN32.SetForegroundWindow((IntPtr)c);
			}
			else // Existed, just send WM message
			{
				WIN32.ShowWindow(hWnd, 9); // WM_ShowWindow to normal
				WIN32.SetForegroundWindow(hWnd);
				// Posted rather than sent, so the launcher never waits on the suite. The id tells
				// the running suite which module to show.
				WIN32.PostMessage(hWnd, 0x0903, id, 0);
			}
		}
		/// <summary>
		/// Closing on first activation ends Application.Run, so the invisible form exits as soon as
		/// it is shown.
		/// </summary>
		private void formActivated(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
