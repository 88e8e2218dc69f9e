/*
 * Window handlers that copy the up-down control's NumValue into the progress bar, or zero NumValue
 * on reset.
 */
using System;
using System.Windows;

namespace Example
{
	public partial class MainWindow : Window
	{
		public MainWindow()
		{
			InitializeComponent();
		}

		private void upDown_ButtonClick(object sender, EventArgs e)
		{
			progress.Value = upDown.NumValue;
		}

		private void Reset_Click(object sender, RoutedEventArgs e)
		{
			// The progress bar is not touched here, so it keeps its old value until
			// upDown_ButtonClick runs.
			upDown.NumValue = 0;
		}
	}
}
