using System;
using System.Windows.Forms;

namespace BlankCamera
{
	/// <summary>
	/// Starts the program with its main form.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new BlankCameraForm());
		}
	}
}
