/*
 * Wraps a system-tray NotifyIcon and builds its icon, tooltip and right-click menu in the
 * constructor. User actions go to three settable Action properties that the owner assigns after
 * construction. A left click invokes MouseClickEventAction. A left double-click and the Open menu
 * item both invoke MenuOpenItemClickEventAction, and Exit invokes MenuCloseItemClickEventAction.
 * The handlers read these properties when an event fires, so the actions can be assigned or
 * replaced at any time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonLibrary.Models.Utilities._Folder;
using MessageLibrary.Properties;

namespace SoftwareUpdateNotification.Models._TasktrayIcon
{
	public class TasktrayIcon : IDisposable
	{
		private NotifyIcon NotifyIcon { get; }

		public TasktrayIcon(bool isVisible)
		{
			NotifyIcon = new NotifyIcon();

			string iconFilePath = Path.Combine(FolderHelper.GetCurrentFolderPath(), "Images\\appIcon.ico");
			// The icon is loaded at 16x16 from the Images folder under the path FolderHelper
			// returns. If that file is missing, the constructor throws.
			NotifyIcon.Icon = new Icon(iconFilePath, 16, 16);
			NotifyIcon.Text = Resources.TasktrayTooltip;
			NotifyIcon.Visible = isVisible;

			// MouseClick fires for any button; only the left one runs this action, the right one
			// opens the menu.
			NotifyIcon.MouseClick += (s, e) =>
			{
				// 左クリック
				if (e.Button == MouseButtons.Left)
				{
					MouseClickEventAction?.Invoke();
				}
			};

			// A left double-click and the Open menu item share the same action.
			NotifyIcon.MouseDoubleClick += (s, e) =>
			{
				// 左ダブルクリック
				if (e.Button == MouseButtons.Left)
				{
					MenuOpenItemClickEventAction?.Invoke();
				}
			};

			// アイコンを右クリックしたときのメニュー
			ContextMenu contextMenu = new ContextMenu();

			// 画面を開くメニュー
			MenuItem openItem = new MenuItem();
			openItem.Text = Resources.Open;
			openItem.Click += (s, e) =>
			{
				MenuOpenItemClickEventAction?.Invoke();
			};
			contextMenu.MenuItems.Add(openItem);

			// 終了メニュー
			MenuItem closeItem = new MenuItem();
			closeItem.Text = Resources.Exit;
			closeItem.Click += (s, e) =>
			{
				MenuCloseItemClickEventAction?.Invoke();
			};
			contextMenu.MenuItems.Add( closeItem );

			NotifyIcon.ContextMenu = contextMenu;
		}

		public bool Visible
		{
			get { return NotifyIcon.Visible; }
			set { NotifyIcon.Visible = value; }
		}

		public Action MouseClickEventAction { get; set; }

		public Action MenuOpenItemClickEventAction { get; set; }

		public Action MenuCloseItemClickEventAction { get; set; }

		public void Dispose()
		{
			MouseClickEventAction = null;
			NotifyIcon.Dispose();
		}
	}
}
