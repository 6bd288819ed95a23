// Stand-in for the PlayStation Mobile UI toolkit (Sce.PlayStation.HighLevel.UI), written from
// what GardeRa's dialogs call: widgets with a name, position, size, visibility and children;
// dialogs that show and hide; a list panel that makes its items and scrolls. UISystem.Update
// turns the pad into key events for the shown dialog (and hides it when Back is released);
// UISystem.Render puts the shown dialog's label texts into the frame.
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.HighLevel.UI
{
	public enum LayoutOrientation { Portrait, Landscape }
	public enum Anchors { None }
	public enum DialogBackgroundStyle { Custom }
	public enum LineBreak { Character }
	public enum HorizontalAlignment { Left, Center, Right }
	public enum ScrollBarVisibility { ScrollableVisible }
	public enum KeyEventType { Down, Up }
	public enum KeyType { Left, Up, Right, Down, Square, Triangle, Circle, Cross, Start, Select, L, R, Enter, Back }

	public struct UIColor
	{
		public float R, G, B, A;
		public UIColor(float r, float g, float b, float a) { R = r; G = g; B = b; A = a; }
	}

	public struct NinePatchMargin
	{
		public int Left, Top, Right, Bottom;
		public NinePatchMargin(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}

	public class UIFont
	{
		public UIFont(FontAlias alias, int size, FontStyle style) { }
	}

	public class TextShadowSettings
	{
		public UIColor Color;
		public float HorizontalOffset;
		public float VerticalOffset;
	}

	public class ImageAsset
	{
		public ImageAsset(string fileName) { DeviceFiles.Open(fileName); }
	}

	public class Effect { }
	public class TiltDropEffect : Effect { }

	public class KeyEventArgs : EventArgs
	{
		public KeyType KeyType { get; private set; }
		public KeyEventType KeyEventType { get; private set; }

		public KeyEventArgs(KeyType keyType, KeyEventType keyEventType)
		{
			KeyType = keyType;
			KeyEventType = keyEventType;
		}
	}

	public class TouchEventArgs : EventArgs { }
	public class DialogEventArgs : EventArgs { }

	public class Widget
	{
		internal readonly List<Widget> children = new List<Widget>();
		public string Name;
		public bool Visible = true;
		public Anchors Anchors;
		public float X { get; private set; }
		public float Y { get; private set; }
		public float Width { get; private set; }
		public float Height { get; private set; }

		public event EventHandler<KeyEventArgs> PreviewKeyEventReceived;

		public void SetPosition(float x, float y) { X = x; Y = y; }
		public void SetSize(float width, float height) { Width = width; Height = height; }
		public void AddChildLast(Widget child) { children.Add(child); }

		protected internal virtual void OnUpdate(float elapsedTime) { }

		// Preview key events go to the widget, then down through its children.
		internal void Preview(KeyEventArgs e)
		{
			if (PreviewKeyEventReceived != null)
				PreviewKeyEventReceived(this, e);
			foreach (Widget child in children)
				child.Preview(e);
		}

		// Adds what this widget shows to the frame, (x, y) being its parent's place on the screen.
		internal virtual void Collect(List<Drawn> frame, float x, float y)
		{
			if (!Visible)
				return;
			foreach (Widget child in children)
				child.Collect(frame, x + X, y + Y);
		}
	}

	public class Label : Widget
	{
		public string Text = "";
		public UIColor TextColor;
		public UIFont Font;
		public LineBreak LineBreak;
		public HorizontalAlignment HorizontalAlignment;
		public TextShadowSettings TextShadow;

		internal override void Collect(List<Drawn> frame, float x, float y)
		{
			if (Visible)
				frame.Add(new Drawn { Text = Text, X = x + X, Y = y + Y, Width = Width, Height = Height });
		}
	}

	public class ImageBox : Widget
	{
		public ImageAsset Image;
	}

	public class Dialog : Widget
	{
		internal static readonly List<Dialog> Shown = new List<Dialog>();

		public DialogBackgroundStyle BackgroundStyle;
		public ImageAsset CustomBackgroundImage;
		public NinePatchMargin CustomBackgroundNinePatchMargin;
		public UIColor CustomBackgroundColor;
		public Effect HideEffect;

		public event EventHandler<DialogEventArgs> Hidden;

		/// <summary>
		/// Both images are ignored here; PSM's Dialog draws them as its background and its shadow.
		/// </summary>
		public Dialog(ImageAsset customBackgroundImage, ImageAsset customShadowImage) { }

		public void Show()
		{
			if (!Shown.Contains(this))
				Shown.Add(this);
		}

		public void Hide()
		{
			if (!Shown.Remove(this))
				return;
			if (Hidden != null)
				Hidden(this, new DialogEventArgs());
		}
	}

	public class ListPanelItem : Widget
	{
		public int Index;
		public UIColor BackgroundColor;
	}

	public class ListSection
	{
		public readonly int ItemCount;
		public ListSection(string title, int itemCount) { ItemCount = itemCount; }
	}

	public class ListSectionCollection : List<ListSection> { }

	public delegate ListPanelItem ListItemCreator();
	public delegate void ListItemUpdater(ListPanelItem item);

	public class ListPanel : Widget
	{
		ListItemCreator creator;
		ListItemUpdater updater;
		ListSectionCollection sections;
		float scroll;

		public ScrollBarVisibility ScrollBarVisibility;
		public bool ShowItemBorder;
		public bool ShowSection;
		public bool ShowEmptySection;

		public ListSectionCollection Sections
		{
			get { return sections; }
			set { sections = value; MakeItems(); }
		}

		public void SetListItemCreator(ListItemCreator creator) { this.creator = creator; MakeItems(); }
		public void SetListItemUpdater(ListItemUpdater updater) { this.updater = updater; MakeItems(); }

		// One item a row of the sections, made by the creator and filled by the updater.
		void MakeItems()
		{
			children.Clear();
			scroll = 0;
			if (creator == null || updater == null || sections == null)
				return;
			foreach (ListSection section in sections)
			{
				for (int i = 0; i < section.ItemCount; i++)
				{
					ListPanelItem item = creator();
					item.Index = i;
					updater(item);
					children.Add(item);
				}
			}
		}

		// Scrolls by a fraction of the panel's height, within the rows there are.
		public void Move(float distance)
		{
			float rows = 0;
			foreach (Widget item in children)
				rows += item.Height;
			scroll = Math.Max(0, Math.Min(scroll + distance * Height, rows - Height));
		}

		internal override void Collect(List<Drawn> frame, float x, float y)
		{
			if (!Visible)
				return;
			float top = -scroll;
			foreach (Widget item in children)
			{
				if (top + item.Height > 0 && top < Height)
					item.Collect(frame, x + X, y + Y + top);
				top += item.Height;
			}
		}
	}

	public static class UISystem
	{
		/// <summary>
		/// Every shown dialog's OnUpdate gets this fixed 1000/60 ms, about 16.7, whatever time has
		/// passed; PSM's UISystem passes the time that actually elapsed.
		/// </summary>
		const float FrameTime = 1000.0f / 60.0f;
		static GraphicsContext graphics;

		public static void Initialize(GraphicsContext graphicsContext)
		{
			graphics = graphicsContext;
			Dialog.Shown.Clear();
		}

		public static void Update(List<TouchData> touchData, ref GamePadData padData)
		{
			foreach (Dialog dialog in Dialog.Shown.ToArray())
			{
				foreach (GamePadButtons button in Enum.GetValues<GamePadButtons>())
				{
					KeyType key = Enum.Parse<KeyType>(button.ToString());
					if ((padData.ButtonsDown & button) != 0)
						dialog.Preview(new KeyEventArgs(key, KeyEventType.Down));
					if ((padData.ButtonsUp & button) != 0)
						dialog.Preview(new KeyEventArgs(key, KeyEventType.Up));
				}
				if ((padData.ButtonsUp & GamePadButtons.Back) != 0)
					dialog.Hide();
				dialog.OnUpdate(FrameTime);
			}
		}

		public static void Render()
		{
			foreach (Dialog dialog in Dialog.Shown)
				dialog.Collect(graphics.frame, 0, 0);
		}
	}
}
