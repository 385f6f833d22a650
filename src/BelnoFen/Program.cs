/*
 * Runs the start form, given the command-line arguments, as the main window.
 */
using System;
using System.Windows.Forms;

namespace BelnoFen
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(new StartForm(args));
		}
	}
}
