// Stands in for the DevExpress WinForms controls: editor settings (repository items) and the small shared types.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
	public enum DefaultBoolean { Default, True, False }
	public enum FormatType { None, Numeric, DateTime, Custom }

	public class ItemCollection<T> : Collection<T>
	{
		public void AddRange(T[] items) { foreach (T oItem in items) Add(oItem); }
	}

	public class FormatInfo
	{
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; } = "";
	}

	public class AppearanceObject
	{
		public Color BackColor { get; set; }
	}
}

namespace DevExpress.Data
{
	public class SelectionChangedEventArgs : EventArgs { }
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Data.Filtering
{
	internal static class NamespaceMarker { }
}

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines { Glyph, Ellipsis, Combo, DropDown, SpinUp, SpinDown, Close, OK, Delete }
	public enum ShowDropDown { Never, SingleClick, DoubleClick }

	public class EditorButton
	{
		public EditorButton() { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public ButtonPredefines Kind { get; set; }
	}

	public class ImageComboBoxItem
	{
		public ImageComboBoxItem(string description, object value, int imageIndex)
		{
			Description = description; Value = value; ImageIndex = imageIndex;
		}
		public string Description { get; set; }
		public object Value { get; set; }
		public int ImageIndex { get; set; }
	}

	public class ChangingEventArgs : CancelEventArgs { }
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>How a column's cells are shown and edited.</summary>
	public class RepositoryItem : ISupportInitialize
	{
		public string Name { get; set; }
		public bool ReadOnly { get; set; }
		/// <summary>
		/// These do nothing in this stub, whereas in DevExpress they suspend and then resume change
		/// notifications for the item's settings.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class RepositoryItemCollection : ItemCollection<RepositoryItem> { }

	public class MaskProperties
	{
		public string EditMask { get; set; }
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		public int MaxLength { get; set; }
		public MaskProperties Mask { get; } = new MaskProperties();
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo EditFormat { get; } = new FormatInfo();
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		public ItemCollection<EditorButton> Buttons { get; } = new ItemCollection<EditorButton>();
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		/// <summary>Typed values above it are refused (0: no limit).</summary>
		public decimal MaxValue { get; set; }
	}

	public class RepositoryItemDateEdit : RepositoryItemButtonEdit
	{
		public string EditMask { get; set; }
		public RepositoryItemButtonEdit VistaTimeProperties { get; } = new RepositoryItemButtonEdit();
	}

	public class RepositoryItemMemoExEdit : RepositoryItemButtonEdit
	{
		public ScrollBars ScrollBars { get; set; }
		public bool ShowIcon { get; set; } = true;
		public ShowDropDown ShowDropDown { get; set; }
	}

	/// <summary>Shows the Description of the item whose Value equals the cell's value.</summary>
	public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
	{
		public ItemCollection<ImageComboBoxItem> Items { get; } = new ItemCollection<ImageComboBoxItem>();
	}

	/// <summary>A tick box; a tick stores ValueChecked in the row, no tick ValueUnchecked.</summary>
	public class RepositoryItemCheckEdit : RepositoryItem
	{
		public object ValueChecked { get; set; } = true;
		public object ValueUnchecked { get; set; } = false;
		public event EventHandler CheckedChanged;
		public event EventHandler CheckStateChanged;

		/// <summary>
		/// This stub helper is called by the TreeList after a tick is toggled, with the TreeList as
		/// sender. In DevExpress these events come from the cell's CheckEdit editor.
		/// </summary>
		internal void RaiseChanged(object sender)
		{
			CheckedChanged?.Invoke(sender, EventArgs.Empty);
			CheckStateChanged?.Invoke(sender, EventArgs.Empty);
		}
	}
}
