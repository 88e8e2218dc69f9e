/*
 * A numeric up/down control keeps an integer in `_numValue` and shows it, optionally wrapped in
 * prefix and suffix text, in the `txtDegNum` text box. The up and down buttons step the value
 * within `MinimumValue`..`MaximumValue` and then raise their own events. The text handler parses
 * edits back into `_numValue` and, in non-numeric mode, rebuilds the text with the prefix and
 * suffix. The same namespace holds subclasses of `TreeView`, `Button` and `ProgressBar`. These add
 * `PropertyChanged` and dependency properties with defaults, and the last two override the default
 * style key.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Reflection;

namespace MileRen.Controls
{
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	public partial class TextBoxUpDown : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// The field is shared by `NumValue`, the buttons and the text handler. The text handler
		/// writes it directly rather than through `NumValue`, so parsing never writes the plain
		/// number back over the text.
		/// </summary>
		int _numValue = 0;

		public TextBoxUpDown()
		{
			InitializeComponent();
		}

		public int NumValue
		{
			get { return _numValue; }
			// Writing `Text` raises `TextChanged`, which parses the text again. Example: with
			// `CharBeforeValue` "$", setting 12 first shows "12", then the handler rebuilds it as
			// "$12".
			set
			{
				_numValue = value;
				this.txtDegNum.Text = _numValue.ToString();
			}
		}
	
		/// <summary>
		/// The step is skipped at or above `MaximumValue`, yet `UpButtonClickEvent` still fires.
		/// Typed text is not clamped, so a typed 200000 against the default maximum of 100000
		/// cannot go up but can go down to 199999.
		/// </summary>
		private void btnUp_Click(object sender, RoutedEventArgs e)
		{
			if (NumValue < MaximumValue)
			{
				NumValue++;
			}

			if (UpButtonClickEvent != null)
			{
				UpButtonClickEvent(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// This mirrors the up handler. It decrements only while above `MinimumValue`, and
		/// `DownButtonClickEvent` is raised whether or not the value changed.
		/// </summary>
		private void btnDown_Click(object sender, RoutedEventArgs e)
		{
			if (NumValue > MinimumValue)
			{
				NumValue--;
			}

			if (DownButtonClickEvent != null)
			{
				DownButtonClickEvent(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The pattern matches any character that is not an ASCII digit. Setting `Handled` to true
		/// stops that typed text from reaching the box, so a minus sign or a decimal point is
		/// refused while `IsNumericOnly` is true.
		/// </summary>
		private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
		{
			if (IsNumericOnly == true)
			{
				var regex = new Regex("[^0-9]+");
				e.Handled = regex.IsMatch(e.Text);
			}
		}

		private void txtDegNum_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (IsNumericOnly == true)
			{
				// The handler can run while the XAML is still loading, before the named field has
				// been assigned.
				if (txtDegNum == null)
				{
					return;
				}
				// A failed `TryParse` writes 0 into `_numValue`, so unparsable text such as an
				// empty box is replaced by "0". That write re-enters this handler, which then
				// parses "0" successfully.
				if (int.TryParse(txtDegNum.Text, out _numValue) == false)
				{
					txtDegNum.Text = _numValue.ToString();
					return;
				}
			}
			else
			{
				int parsedValue;
				// The prefix and suffix are stripped before parsing. With the default " ", the
				// `Replace` calls remove every space. Example: prefix "$", suffix " ": "$ 12 "
				// becomes "12" after both replacements and `Trim`, giving 12. Text that still
				// fails to parse is left as typed, and `_numValue` keeps its last value.
				if (int.TryParse(txtDegNum.Text.Replace(CharAfterValue, "").Replace(CharBeforeValue, "").Trim(), out parsedValue) == false)
				{
					return;
				}
				_numValue = parsedValue;

				// The default " " means no prefix or suffix. Any other string is put back in front of
				// or after the parsed number, and both writes give the same text when both are set.
				if (CharBeforeValue != " ")
				{
					txtDegNum.Text = CharBeforeValue + _numValue.ToString() + (CharAfterValue != " " ? CharAfterValue : "");
				}
				
				if (CharAfterValue != " ")
				{
					txtDegNum.Text = (CharBeforeValue != " " ? CharBeforeValue : "") + _numValue.ToString() + CharAfterValue;
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Both events pass `EventArgs.Empty`. Handlers read the new value from `NumValue`.
		/// </summary>
		public event EventHandler UpButtonClickEvent;
		public event EventHandler DownButtonClickEvent;

		// Create the OnPropertyChanged method to raise the event
		private void OnPropertyChanged(string prop)
		{
			// The null-conditional call makes raising with no subscribers a no-op.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
		}
	
		#region Propeties

		#region MinimumValue 
		/// <summary>
		/// Gets or sets the control's signed Minimum Value (positive or negative).
		/// This is a dependency property.
		/// </summary>
		public static readonly DependencyProperty MinimumValueProperty =
			DependencyProperty.Register("MinimumValue", typeof(Int32), typeof(TextBoxUpDown),
			new PropertyMetadata(-1000000));

		/// <summary>
		/// The CLR setter raises `PropertyChanged`, but WPF bindings, styles and XAML attributes
		/// call `SetValue` directly. In those cases only dependency-property change tracking sees
		/// the update, and the same holds for every property below.
		/// </summary>
		public Int32 MinimumValue
		{
			get { return (Int32)GetValue(MinimumValueProperty); }
			set { SetValue(MinimumValueProperty, value); OnPropertyChanged("MinimumValue"); }
		}
		#endregion

		#region Value
		/// <summary>
		/// Gets or sets the control's Value.
		/// This is a dependency property.
		/// </summary>
		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(string), typeof(TextBoxUpDown),	new PropertyMetadata("0"));

		/// <summary>
		/// This is stored as a string with default "0", separately from the integer `NumValue`.
		/// </summary>
		public string Value
		{
			get { return (string)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); OnPropertyChanged("Value"); }
		}
		#endregion

		#region ValueAlignment
		/// <summary>
		/// Gets or sets the alignment of the control's Value.
		/// This is a dependency property.
		/// </summary>
		public static readonly DependencyProperty ValueAlignmentProperty =
			DependencyProperty.Register("ValueAlignment", typeof(TextAlignment), typeof(TextBoxUpDown),
			new PropertyMetadata(TextAlignment.Center));

		public TextAlignment ValueAlignment
		{
			get { return (TextAlignment)GetValue(ValueAlignmentProperty); }
			set { SetValue(ValueAlignmentProperty, value); OnPropertyChanged("ValueAlignment"); }
		}
		#endregion

		#region MaximumValue
		/// <summary>
		/// Gets or sets the control's signed Maximum Value (positive or negative).
		/// This is a dependency property.
		/// </summary>
		public static readonly DependencyProperty MaximumValueProperty =
			DependencyProperty.Register("MaximumValue", typeof(Int32), typeof(TextBoxUpDown),
			new PropertyMetadata(100000));

		public Int32 MaximumValue
		{
			get { return (Int32)GetValue(MaximumValueProperty); }
			set { SetValue(MaximumValueProperty, value); OnPropertyChanged("MaximumValue"); }
		}
		#endregion

		#region CharBeforeValue
		/// <summary>
		/// Gets or sets the text shown before the control's Value.
		/// This is a dependency property.
		/// </summary>
		public static readonly DependencyProperty CharBeforeValueProperty =
			DependencyProperty.Register("CharBeforeValue", typeof(string), typeof(TextBoxUpDown),
			new PropertyMetadata(" "));

		/// <summary>
		/// A value of " " counts as "no prefix" in the text handler, so a single space cannot
		/// itself be shown as a prefix. The same holds for `CharAfterValue`.
		/// </summary>
		public string CharBeforeValue
		{
			get { return (string)GetValue(CharBeforeValueProperty); }
			set { SetValue(CharBeforeValueProperty, value); OnPropertyChanged("CharBeforeValue"); }
		}
		#endregion

		#region CharAfterValue
		/// <summary>
		/// Gets or sets the text shown after the control's Value.
		/// This is a dependency property.
		/// </summary>
		public static readonly DependencyProperty CharAfterValueProperty =
			DependencyProperty.Register("CharAfterValue", typeof(string), typeof(TextBoxUpDown),
			new PropertyMetadata(" "));

		public string CharAfterValue
		{
			get { return (string)GetValue(CharAfterValueProperty); }
			set { SetValue(CharAfterValueProperty, value); OnPropertyChanged("CharAfterValue"); }
		}
		#endregion

		#region IsNumericOnly
		/// <summary>
		/// Gets or sets whether only digits may be typed into the control.
		/// This is a dependency property.
		/// </summary>
		public static readonly DependencyProperty IsNumericOnlyProperty =
			DependencyProperty.Register("IsNumericOnly", typeof(bool), typeof(TextBoxUpDown),
			new PropertyMetadata(false));

		/// <summary>
		/// This switches both the input filter and which branch the text handler takes. When it is
		/// false, typed characters are not filtered, and parsing relies on the prefix and suffix
		/// being stripped.
		/// </summary>
		public bool IsNumericOnly
		{
			get { return (bool)GetValue(IsNumericOnlyProperty); }
			set { SetValue(IsNumericOnlyProperty, value); OnPropertyChanged("IsNumericOnly"); }
		}
		#endregion

		#region IsReadOnly
		/// <summary>
		/// Gets or sets whether the control is read-only.
		/// This is a dependency property.
		/// </summary>
		public static readonly DependencyProperty IsReadOnlyProperty =
			DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(TextBoxUpDown),
			new PropertyMetadata(false));

		public bool IsReadOnly
		{
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); OnPropertyChanged("IsReadOnly"); }
		}
		#endregion

		#endregion
	}

	/// <summary>
	/// This adds only `PropertyChanged` and its raising helper to the standard tree view. It
	/// declares no dependency properties of its own.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class TreeView : System.Windows.Controls.TreeView, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        // Create the OnPropertyChanged method to raise the event
        private void OnPropertyChanged(string prop)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }
    }

	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class Button : System.Windows.Controls.Button, INotifyPropertyChanged
	{
		/// <summary>
		/// Overriding the default style key makes WPF look up a style keyed by this type instead of
		/// the base `Button` style, so the control's template must be supplied by a theme
		/// dictionary.
		/// </summary>
		static Button()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(Button), new FrameworkPropertyMetadata(typeof(Button)));
		}

		#region MouseOverColor
		/// <summary>
		/// `BrushConverter` parses the colour string once, when the property is registered. The
		/// resulting brush is the default value shared by every instance that doesn't set its own.
		/// </summary>
		public static readonly DependencyProperty MouseOverColorProperty =
		  DependencyProperty.Register("MouseOverColor", typeof(System.Windows.Media.Brush), typeof(Button),
		  new PropertyMetadata(new System.Windows.Media.BrushConverter().ConvertFrom(
		  "#FF4BB5FF")));

		public System.Windows.Media.Brush MouseOverColor
		{
			get { return (System.Windows.Media.Brush)GetValue(MouseOverColorProperty); }
			set { SetValue(MouseOverColorProperty, value); OnPropertyChanged("MouseOverColor"); }
		}
		#endregion

		#region MouseOverBorderColor
		public static readonly DependencyProperty MouseOverBorderColorProperty =
		  DependencyProperty.Register("MouseOverBorderColor", typeof(System.Windows.Media.Brush), typeof(Button),
		  new PropertyMetadata(new System.Windows.Media.BrushConverter().ConvertFrom(
		  "#FF4BB5FF")));

		public System.Windows.Media.Brush MouseOverBorderColor
		{
			get { return (System.Windows.Media.Brush)GetValue(MouseOverBorderColorProperty); }
			set { SetValue(MouseOverBorderColorProperty, value); OnPropertyChanged("MouseOverBorderColor"); }
		}
		#endregion

		#region PressedColor
		public static readonly DependencyProperty PressedColorProperty =
		  DependencyProperty.Register("PressedColor", typeof(System.Windows.Media.Brush), typeof(Button),
		  new PropertyMetadata(new System.Windows.Media.BrushConverter().ConvertFrom(
		  "#FF2B90D7")));

		public System.Windows.Media.Brush PressedColor
		{
			get { return (System.Windows.Media.Brush)GetValue(PressedColorProperty); }
			set { SetValue(PressedColorProperty, value); OnPropertyChanged("PressedColor"); }
		}
		#endregion

		#region PressedBorderColor
		public static readonly DependencyProperty PressedBorderColorProperty =
		  DependencyProperty.Register("PressedBorderColor", typeof(System.Windows.Media.Brush), typeof(Button),
		  new PropertyMetadata(new System.Windows.Media.BrushConverter().ConvertFrom(
		  "#FF2B90D7")));

		public System.Windows.Media.Brush PressedBorderColor
		{
			get { return (System.Windows.Media.Brush)GetValue(PressedBorderColorProperty); }
			set { SetValue(PressedBorderColorProperty, value); OnPropertyChanged("PressedBorderColor"); }
		}
		#endregion

		#region CornerRadius
		/// <summary>
		/// The type is a plain `int`, not WPF's `CornerRadius` structure, with a default of 16.
		/// </summary>
		public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius",
			typeof(int), typeof(Button),
			new PropertyMetadata(16));

		public int CornerRadius
		{
			get { return (int)GetValue(CornerRadiusProperty); }
			set { SetValue(CornerRadiusProperty, value); OnPropertyChanged("CornerRadius"); }
		}
		#endregion

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string prop)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
		}
	}

	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class ProgressBar : System.Windows.Controls.ProgressBar, INotifyPropertyChanged
	{
		/// <summary>
		/// As with `Button`, the style key is overridden, so the appearance comes from a style
		/// keyed by this type.
		/// </summary>
		static ProgressBar()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ProgressBar), new FrameworkPropertyMetadata(typeof(ProgressBar)));
		}

		#region CornerRadius
		/// <summary>
		/// This is an integer radius defaulting to 5, independent of the same-named property on
		/// `Button`.
		/// </summary>
		public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius",
			typeof(int), typeof(ProgressBar),
			new PropertyMetadata(5));

		public int CornerRadius
		{
			get { return (int)GetValue(CornerRadiusProperty); }
			set { SetValue(CornerRadiusProperty, value); OnPropertyChanged("CornerRadius"); }
		}
		#endregion

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string prop)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
		}
	}
}
