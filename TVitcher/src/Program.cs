/*
 * Shows a splash form while the main form is built, then closes it on the first idle pass of the
 * message loop and runs the main form's update check.
 */
using System;
using System.Windows.Forms;

namespace TVitcher
{
	static class Program
	{
		/// <summary>
		/// メインフォーム
		/// </summary>
		static FormMain mainForm;

		/// <summary>
		/// スプラッシュフォーム
		/// </summary>
		static FormSplash splashForm = null;

		/// <summary>
		/// Splashを表示します
		/// </summary>
		public static void ShowSplash()
		{
			if (splashForm == null)
			{
				Application.Idle += new EventHandler(Application_Idle);
				splashForm = new FormSplash();
				splashForm.Show();
				// Forces an immediate paint, since no message loop is running yet to draw the
				// splash.
				splashForm.Update();
			}
		}

		/// <summary>
		/// アプリケーションアイドリングハンドラ
		/// </summary>
		/// <param name="sender">センダ</param>
		/// <param name="e">イベントパラメータ</param>
		private static void Application_Idle(object sender, EventArgs e)
		{
			if (splashForm != null && !splashForm.IsDisposed)
			{
				splashForm.Close();
				// mainForm is already assigned here, because Idle only fires once Application.Run
				// has started the loop.
				mainForm.CheckUpdate();
			}
			splashForm = null;
			// A new delegate over the same static method compares equal, so this unsubscribes and
			// the handler runs only once.
			Application.Idle -= new EventHandler(Application_Idle);
		}

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			// 通常アプリケーション起動
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			ShowSplash();
			mainForm = new FormMain();
			Application.Run(mainForm);
		}
	}
}
