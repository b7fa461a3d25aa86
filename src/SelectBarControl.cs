/*
 * Implements a WPF selection bar control. It hosts a scrolling album list held in
 * _listViewScroller, a drop-down submenu in SubmenuCanvas, a 0–100 speed slider, a help menu, and
 * a button that brings an external player forward. Callers add album icons through AddBarItem and
 * AddBarItemOutside, which mostly forward to _listViewScroller and share its scale transform,
 * margins and drag-out counter. Submenu rows are added with AddMenuItem; clicking a row raises
 * MenuClicked with a zero-based index, and dragging the slider raises SpeedChanged with the
 * clamped value. Show and Hidden fade MainFrame over 300 ms, guarded by bIsFadeAnimating, and
 * start or stop a 10 ms timer that redraws the slider on the dispatcher. SetAlbumInfo must run
 * before any outside add, and the public delegates and events that are called directly need
 * subscribers first.
 */
using System;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using AlbumControlLibrary;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using System.Timers;

namespace MusicGadget
{
    public partial class SelectBarControl : UserControl
    {
        private StackPanel menu = new StackPanel();
        /// <summary>
        /// Offsets of a submenu row within SubmenuCanvas and of its cover image and title inside
        /// the row; menuItemTextTop also serves as the title font size in AddMenuItem.
        /// </summary>
        private const double menuItemLeft = 4.78;
        private const double menuItemCoverLeft = 16.2;
        private const double menuItemCoverTop = 2;
        private const double menuItemTextLeft = 90;
        private const double menuItemTextTop = 20;
        /// <summary>
        /// Top of the next submenu row. It starts at 10.4 and grows by 66.8907 per row, so after
        /// two rows it is 144.1814 and SubmenuCanvas becomes 154.1814 high. ClearMenu resets it.
        /// </summary>
        private double menuItemTop = 10.4;
        #region Delegate
        /// <summary>
        /// MenuGroup_MouseLeftButtonDown and UserControl_MouseLeftButtonDown invoke these events
        /// directly, so each needs a subscriber before the matching press.
        /// </summary>
        public delegate void dlBarMouseDownDelegate();
        public event dlBarMouseDownDelegate dlBarMouseDownDelegateHandler;
        public delegate void dlBarMenuMouseDownDelegate();
        public event dlBarMenuMouseDownDelegate dlBarMenuMouseDownDelegateHandler;
        #endregion
        #region global variable
        /// <summary>
        /// Limit on how many MusicAlbum icons AddBarItemOutside places on the outside canvas; the
        /// PhotoAlbum overload neither checks nor counts.
        /// </summary>
        private const int MAX_DRAGOUT_ALBUM = 15;
        /// <summary>
        /// The count lives in _listViewScroller, so this property and the scroller always agree.
        /// </summary>
        public int iDragoutAlbumCount
        {
            set
            {
                _listViewScroller.iDragoutAlbumCount = value;
            }
            get
            {
                return _listViewScroller.iDragoutAlbumCount;
            }
        }
        #endregion

        #region event
        public event MenuEventHandler MenuClicked;
        public event SpeedEventHandler SpeedChanged;
        #endregion
        #region define DLL
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool BringWindowToTop(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern IntPtr SetActiveWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);
        private const int SW_SHOWNORMAL = 1;
        private const int SW_RESTORE = 9;
        private const int SW_MINIMIZE = 6;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWNOACTIVATE = 4;
        private const short SWP_NOMOVE = 0X2;
        private const short SWP_NOSIZE = 1;
        private const short SWP_NOZORDER = 0X4;
        private const int SWP_SHOWWINDOW = 0x0040;
        private const int SWP_HIDEWINDOW = 0x0080;
        /// <summary>
        /// Fires every 10 ms on a pool thread while the bar is shown; its handler only queues
        /// UpdateNowSpeedProgress on the UI dispatcher.
        /// </summary>
        private System.Timers.Timer tTmrSpeedProgressUpdate = new System.Timers.Timer(10);
        #endregion

        #region delegate
        /// <summary>
        /// Both are called without a null check: DelCheckIsAlbumAdd on an edit-list press and
        /// CloseSelectBar on the close button release, so they must be assigned first.
        /// </summary>
        public CheckIsAlbumAddDelegate DelCheckIsAlbumAdd;
        public CloseSelectBarDelegate CloseSelectBar;
        #endregion
        #region private variant
        /// <summary>
        /// Backing fields for sMEDIAPLAYER and sITUNES; null means the getter falls back to its
        /// default label.
        /// </summary>
        string smediaplayer;
        string situnes;
        /// <summary>
        /// Player chosen by SetSelectImg, 0 or 1; the edit-list press launches player 0 when this
        /// is 0 and player 1 otherwise.
        /// </summary>
        int iCurrentPlayer = 0;
        /// <summary>
        /// Recorded by DraggableArea_MouseLeftButtonDown when the bar base is pressed.
        /// </summary>
        private Point pMouseInitialPoint;
        private bool bCanMove;
        private DateTime MouseDownTime;
        /// <summary>
        /// Help context menu opened by btn_Help_MouseUp; the constructor adds the file item first
        /// and the tutorial item second.
        /// </summary>
        private ContextMenu mnu = new ContextMenu();
        public MenuItem mnuTutorial = new MenuItem();
        public MenuItem mnuFile = new MenuItem();
        /// <summary>
        /// Hold the last process found by CheckHelpFile or CheckTutorial, or started by the help
        /// handlers; each Check property resets its field to null before scanning.
        /// </summary>
        public Process HelpFile = null;
        public Process Tutorial = null;
        private bool bFirstLunchMouseDown = true;
        /// <summary>
        /// Code upper-cased into the help file name by GetMUIHelpFilePath, so "EN" selects the file
        /// ending "-EN.chm".
        /// </summary>
        public string sHelpFileName = "EN";
        private DateTime LunchExeTime;
        private DateTime tmpLunchExeTime;
        #endregion
        #region property
        private bool bpressEditList;
        #endregion

        #region Public Member
        /// <summary>
        /// True from a press on the speed rectangle until release or leave; only while true does
        /// moving the pointer change the speed.
        /// </summary>
        private bool bDragSpeed = false;
        /// <summary>
        /// Current speed on a 0–100 scale, starting at 50; read by UpdateNowSpeedProgress to place
        /// the slider.
        /// </summary>
        private double dNowSpeedValue = 50;
        /// <summary>
        /// Set while a fade runs; Show, Hidden and FirstTimeHidden return early when it is true, so
        /// a second call during a fade is ignored.
        /// </summary>
        public bool bIsFadeAnimating = false;
        public bool bIsVisible = false;
        #endregion
        /// <summary>
        /// The timer is wired here but only started in Loaded or Show. The help menu gets its two
        /// items here, and their headers are left for the caller to set.
        /// </summary>
        public SelectBarControl()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(SelectBarControl_Loaded);
            this.tTmrSpeedProgressUpdate.Elapsed += tTmrSpeedProgressUpdate_Elapsed;
            mnuTutorial.FontSize = 14;
            mnuTutorial.IsCheckable = false;
            mnuTutorial.Click += new RoutedEventHandler(mnuTutorial_Click);

            mnuFile.FontSize = 14;
            mnuFile.IsCheckable = false;
            mnuFile.Click += new RoutedEventHandler(mnuFile_Click);

            mnu.Items.Add(mnuFile);
            mnu.Items.Add(mnuTutorial);
        }
        /// <summary>
        /// The following read-only properties expose named parts of the control's markup so owners
        /// can change their look or text.
        /// </summary>
        public TextBlock tbSpinningSpeed
        {
            get { return this.SpinningSpeed; }
        }
        public TextBlock tbEditPlaylist
        {
            get { return this.EditPlaylist; }
        }
        public Viewbox btnMusicListEdit
        {
            get { return this.btn_MusicListEdit; }
        }
        public Canvas BtnCanvasMusicListEdit
        {
            get { return this.Btn_CanvasMusicListEdit; }
        }
        public Path btnMusicListEdit_Press
        {
            get { return this.btn_MusicListEdit_Press; }
        }
        public Path btnMusicListEdit_Normal
        {
            get { return this.btn_MusicListEdit_Normal; }
        }
        public Path btnMusicListEdit_Hover
        {
            get { return this.btn_MusicListEdit_Hover; }
        }
        public Canvas btnSpeed
        {
            get { return this.btn_Speed; }
        }
        /// <summary>
        /// Starts the redraw timer and wires the close button, bar base and menu group. The menu
        /// group uses preview events so it sees the press before child elements. SubmenuCanvas
        /// starts at height 0 until AddMenuItem sizes it.
        /// </summary>
        private void SelectBarControl_Loaded(object sender, RoutedEventArgs e)
        {
            tTmrSpeedProgressUpdate.Start();
            CloseButtonGroup.MouseEnter += new MouseEventHandler(CloseButtonGroup_MouseEnter);
            CloseButtonGroup.MouseLeave += new MouseEventHandler(CloseButtonGroup_MouseLeave);
            CloseButtonGroup.MouseLeftButtonDown += new MouseButtonEventHandler(CloseButtonGroup_MouseLeftButtonDown);
            CloseButtonGroup.MouseLeftButtonUp += new MouseButtonEventHandler(CloseButtonGroup_MouseLeftButtonUp);
            BarBase.MouseLeftButtonDown += new MouseButtonEventHandler(DraggableArea_MouseLeftButtonDown);
            BarBase.MouseLeftButtonUp += new MouseButtonEventHandler(DraggableArea_MouseLeftButtonUp);
            BarBase.MouseMove += new MouseEventHandler(DraggableArea_MouseMove);

            MenuGroup.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(MenuGroup_MouseLeftButtonDown);
            MenuGroup.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(MenuGroup_MouseLeftButtonUp);
            MenuGroup.MouseEnter += new MouseEventHandler(MenuGroup_MouseEnter);
            MenuGroup.MouseLeave += new MouseEventHandler(MenuGroup_MouseLeave);
            SubmenuCanvas.Width = 258.223;
            SubmenuCanvas.Height = 0;
        }
        /// <summary>
        /// Returns the default label while nothing has been set; assigning null restores the
        /// default.
        /// </summary>
        public string sMEDIAPLAYER
        {
            get
            {
                if (smediaplayer == null)
                    smediaplayer = "Media Player";
                return smediaplayer;
            }
            set
            {
                smediaplayer = value;
            }
        }
        public string sITUNES
        {
            get
            {
                if (situnes == null)
                    situnes = "iTunes";
                return situnes;
            }
            set
            {
                situnes = value;
            }
        }
        /// <summary>
        /// Only 0 and 1 are handled; any other value leaves the image, label and iCurrentPlayer
        /// unchanged.
        /// </summary>
        public void SetSelectImg(int Player)
        {
            if (Player == 0)
            {//Player=0 (Media Player); Player=1 (iTunes)
                MainMenuImage.Source = new BitmapImage(new Uri("WMP_Icon.png", UriKind.RelativeOrAbsolute));
                SelectedText.Text = sMEDIAPLAYER;
                iCurrentPlayer = Player;


            }
            else if (Player == 1)
            {
                MainMenuImage.Source = new BitmapImage(new Uri("ITunes_Icon.png", UriKind.RelativeOrAbsolute));
                SelectedText.Text = sITUNES;
                iCurrentPlayer = Player;
            }
        }
        /// <summary>
        /// Handlers attach to the scroller's events, not to this control.
        /// </summary>
        public void AddAlbumDragInHandler(AlbumDragEventHandler handler)
        {
            _listViewScroller.AlbumDragIn += handler;
        }

        public void AddAlbumDragOutHandler(AlbumDragEventHandler handler)
        {
            _listViewScroller.AlbumDragOut += handler;
        }

        public void AddMenuClickedHandler(MenuEventHandler handler)
        {
            this.MenuClicked += handler;
        }
        /// <summary>
        /// Write-only pass-through to the scroller's delete check.
        /// </summary>
        public CheckIsAlbumDeleteDelegate DelCheckIsAlbumDelete
        {
            set
            {
                _listViewScroller.DelCheckIsAlbumDelete = value;
            }
        }

        /// <summary>
        /// One-shot handler added by MenuGroup_MouseLeftButtonUp. The opening release is marked
        /// handled, so this runs on the next release over the control; it hides the submenu and
        /// removes itself. Removal works with a new delegate because delegates compare by target
        /// and method.
        /// </summary>
        void SelectBarControl_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            SubmenuCanvas.Visibility = Visibility.Hidden;
            SubmenuCanvas.ReleaseMouseCapture();
            this.MouseLeftButtonUp -= new MouseButtonEventHandler(SelectBarControl_MouseLeftButtonUp);
        }
        /// <summary>
        /// Keeps SubmenuBackground as child 0, which the row loops depend on by starting at index
        /// 1. SubmenuCanvas.Height is not shrunk here; the next AddMenuItem sets it again.
        /// </summary>
        public void ClearMenu()
        {
            SubmenuCanvas.Children.Clear();
            SubmenuCanvas.Children.Add(SubmenuBackground);
            menuItemTop = 10.4;
        }
        /// <summary>
        /// Skips a title whose spaceless form is already a row name. Each row is a Canvas whose
        /// children are, in order, the hover Rectangle, the cover Image and the title TextBlock;
        /// rec_* handlers, ChangeImage and AddBackMenuItem rely on those indexes. The spaceless
        /// title becomes the element Name, so it must be a valid WPF name.
        /// </summary>
        public void AddMenuItem(Uri uri, string title)
        {
            if (CheckMenuItemExits(title))
            {
                return;
            }
            Canvas rootPanel = new Canvas();
            rootPanel.Name = title.Replace(" ", "");
            rootPanel.Width = 248.667;
            rootPanel.Height = 66.8907;
            rootPanel.Background = Brushes.Transparent;
            Canvas.SetLeft(rootPanel, menuItemLeft);
            Canvas.SetTop(rootPanel, menuItemTop);
            rootPanel.MouseEnter += new MouseEventHandler(rec_MouseEnter);
            rootPanel.MouseLeave += new MouseEventHandler(rec_MouseLeave);
            rootPanel.MouseLeftButtonUp += new MouseButtonEventHandler(rec_MouseLeftButtonUp);

            SubmenuCanvas.Children.Add(rootPanel);
            // Grows the canvas by one row plus a 10-unit bottom margin and stretches the
            // background to match.
            menuItemTop += rootPanel.Height;
            this.SubmenuCanvas.Height = menuItemTop + 10;
            SubmenuBackground.Height = this.SubmenuCanvas.Height;
            //append rec
            Rectangle rec = new Rectangle();
            rec.Name = title.Replace(" ", "");
            rec.Width = 248.667;
            rec.Height = 66.8907;
            rec.Stretch = Stretch.Fill;
            rec.Fill = System.Windows.Media.Brushes.Transparent;
            Canvas.SetLeft(rec, 0);
            Canvas.SetTop(rec, 0);
            rootPanel.Children.Add(rec);
            //append image
            Image img = new Image();
            rootPanel.Children.Add(img);
            img.Stretch = System.Windows.Media.Stretch.Fill;
            BitmapImage image = new BitmapImage(uri);
            img.Source = image;
            img.Width = 62.8107;
            img.Height = 62.8093;
            Canvas.SetLeft(img, menuItemCoverLeft);
            Canvas.SetTop(img, menuItemCoverTop);
            // A count of 2 means the background plus this row, so the first row's cover also
            // becomes the main menu image.
            if (this.SubmenuCanvas.Children.Count == 2)
            {//first menu item, automate set image to main menu.
                MainMenuImage.Source = image;
            }
            //menu item title
            TextBlock title_Textblock = new TextBlock();
            rootPanel.Children.Add(title_Textblock);
            title_Textblock.Text = title;
            title_Textblock.FontSize = menuItemTextTop;
            Canvas.SetLeft(title_Textblock, menuItemTextLeft);
            Canvas.SetTop(title_Textblock, menuItemTextTop);
        }
        /// <summary>
        /// iChildIndex is the SubmenuCanvas child index. Index 1 picks the WMP icon and any other
        /// index the iTunes icon. The Image Name is set to "Gray" or "_" to record the state that
        /// AddBackMenuItem checks, even when the icon file is missing and the picture stays
        /// unchanged.
        /// </summary>
        private void ChangeImage(bool AddOrRemove, int iChildIndex)
        {
            string sIconName = "";
            string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\";
            path = path.Replace("file:\\", "");
            if (iChildIndex == 1)
                sIconName = "WMP_Icon";
            else
                sIconName = "ITunes_Icon";

            if (AddOrRemove == false)
            {//setGary
                path = path + sIconName + "_Gray.png";
                (((SubmenuCanvas.Children[iChildIndex] as Canvas).Children[1]) as Image).Name = "Gray";
            }
            else
            {
                path = path + sIconName + ".png";
                (((SubmenuCanvas.Children[iChildIndex] as Canvas).Children[1]) as Image).Name = "_";
            }
            if (System.IO.File.Exists(path))
            {
                BitmapImage imgIcon = new BitmapImage(new Uri(path));
                (((SubmenuCanvas.Children[iChildIndex] as Canvas).Children[1]) as Image).Source = imgIcon;
            }
        }
        /// <summary>
        /// Disables the row whose Canvas and Rectangle names both equal MenuName without spaces: it
        /// detaches the hover and click handlers and greys the icon. Removing handlers that are not
        /// attached has no effect, so repeat calls are harmless.
        /// </summary>
        public void RemoveMenuUselessItem(string MenuName)
        {
            for (int i = 1; i < this.SubmenuCanvas.Children.Count; i++)
            {
                Canvas rootPanel = (this.SubmenuCanvas.Children[i] as Canvas);
                if (rootPanel.Name == MenuName.Replace(" ", "") &&
                  (rootPanel.Children[0] as Rectangle).Name == MenuName.Replace(" ", ""))
                {
                    rootPanel.MouseEnter -= new MouseEventHandler(rec_MouseEnter);
                    rootPanel.MouseLeave -= new MouseEventHandler(rec_MouseLeave);
                    rootPanel.MouseLeftButtonUp -= new MouseButtonEventHandler(rec_MouseLeftButtonUp);
                    ChangeImage(false, i);
                }
            }
        }
        /// <summary>
        /// Handlers are reattached only when the icon is marked "Gray", so calling this on an
        /// active row does not attach them twice; the colour icon is restored in every match.
        /// </summary>
        public void AddBackMenuItem(string MenuName)
        {
            for (int i = 1; i < this.SubmenuCanvas.Children.Count; i++)
            {
                Canvas rootPanel = (this.SubmenuCanvas.Children[i] as Canvas);
                if (rootPanel.Name == MenuName.Replace(" ", "") &&
                  (rootPanel.Children[0] as Rectangle).Name == MenuName.Replace(" ", ""))
                {
                    if (((rootPanel.Children[1] as Image).Name) == "Gray")
                    {
                        rootPanel.MouseEnter += new MouseEventHandler(rec_MouseEnter);
                        rootPanel.MouseLeave += new MouseEventHandler(rec_MouseLeave);
                        rootPanel.MouseLeftButtonUp += new MouseButtonEventHandler(rec_MouseLeftButtonUp);
                    }
                    ChangeImage(true, i);
                }
            }
        }
        /// <summary>
        /// Compares spaceless names from child 1 on, so "My List" and "MyList" count as the same
        /// item.
        /// </summary>
        public bool CheckMenuItemExits(string MenuName)
        {
            for (int i = 1; i < this.SubmenuCanvas.Children.Count; i++)
            {
                if ((this.SubmenuCanvas.Children[i] as Canvas).Name == MenuName.Replace(" ", ""))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Must run before AddBarItemOutside, which adds to the outside canvas set here.
        /// </summary>
        public void SetAlbumInfo(SelectControlAlbumTypeEnum type, Canvas c, UIElement xBoundElement)
        {
            this.albumType = type;
            _listViewScroller.albumType = type;
            _listViewScroller.outsideCanvas = c;
            _listViewScroller.xBoundElement = xBoundElement;
        }
        /// <summary>
        /// Scales the icon by SCALE_VALUE and puts the scroller's shared scaleTransform in a new
        /// group. Every icon holds the same transform instance, so changing it rescales all of
        /// them.
        /// </summary>
        public void AddBarItem(PhotoAlbum albumIcon)
        {
            albumIcon.LargeTextMode = true;
            albumIcon.Width *= (_listViewScroller.SCALE_VALUE);
            albumIcon.Height *= (_listViewScroller.SCALE_VALUE);
            albumIcon.bRotateEffectEnable = false;
            albumIcon.Margin = _listViewScroller.photoMarginValue;

            TransformGroup group = new TransformGroup();
            group.Children.Add(_listViewScroller.scaleTransform);
            albumIcon.RenderTransform = group;

            albumIcon.MouseLeftButtonDown += new MouseButtonEventHandler(this._listViewScroller.albumIcon_MouseLeftButtonDown);
            this._listViewScroller.Items.Add(albumIcon);
        }
        public void ClearAllDragoutAlbumCount()
        {
            _listViewScroller.iDragoutAlbumCount = 0;
        }
        /// <summary>
        /// At 15 or more drag-outs the icon is dropped silently. Otherwise it gets the cursor drag
        /// handlers, joins the outside canvas, and the count rises by one.
        /// </summary>
        public void AddBarItemOutside(MusicAlbum albumIcon)
        {
            if (_listViewScroller.iDragoutAlbumCount >= MAX_DRAGOUT_ALBUM)
                return;
            albumIcon.LargeTextMode = false;
            albumIcon.MouseMove += new MouseEventHandler(_listViewScroller.cursorAlbum_MouseMove);
            albumIcon.MouseLeftButtonDown += new MouseButtonEventHandler(_listViewScroller.cursorAlbum_MouseLeftButtonDown);
            albumIcon.MouseLeftButtonUp += new MouseButtonEventHandler(_listViewScroller.cursorAlbum_MouseLeftButtonUp);
            _listViewScroller.outsideCanvas.Children.Add(albumIcon);

            _listViewScroller.iDragoutAlbumCount++;
        }
        public double SCALE_VALUE
        {
            get { return _listViewScroller.SCALE_VALUE; }
        }
        public Thickness musicMarginValue
        {
            get { return _listViewScroller.musicMarginValue; }
        }

        public Transform listViewScrollerScaleTransform
        {
            get { return _listViewScroller.scaleTransform; }
        }

        /// <summary>
        /// A null AlbumUri is replaced in AlbumInfo itself, so the fallback persists. Video albums
        /// always show the fallback icon while their stored URI stays unchanged. The info is then
        /// pushed back into the icon before the same scaling and wiring as the PhotoAlbum overload.
        /// </summary>
        public void AddBarItem(MusicAlbum albumIcon)
        {
            var albumInfo = albumIcon.AlbumInfo;
            var albumType = albumInfo.AlbumType;

            if (albumInfo.AlbumUri == null)
            {
                albumInfo.AlbumUri = new Uri("cdrom.png", UriKind.RelativeOrAbsolute);
            }

            Uri albumIconUri = albumInfo.AlbumUri;
            if (albumIconUri == null || albumType == MusicAlbumType.video)
            {
                albumIconUri = new Uri("cdrom.png", UriKind.RelativeOrAbsolute);
            }

            albumIcon.SetAlbumInfo(albumType, albumIconUri, albumInfo.AlbumText, albumInfo.AlbumID, albumInfo.SourceID,
                albumInfo.PlaylistID, albumInfo.TrackID, albumInfo.TrackdatabaseID, null, albumInfo.AlbumGUID);

            albumIcon.LargeTextMode = true;
            albumIcon.Width *= (_listViewScroller.SCALE_VALUE);
            albumIcon.Height *= (_listViewScroller.SCALE_VALUE);
            albumIcon.bRotateEffectEnable = false;
            albumIcon.Margin = _listViewScroller.musicMarginValue;

            TransformGroup group = new TransformGroup();
            group.Children.Add(_listViewScroller.scaleTransform);
            albumIcon.RenderTransform = group;

            albumIcon.MouseLeftButtonDown += new MouseButtonEventHandler(this._listViewScroller.albumIcon_MouseLeftButtonDown);
            this._listViewScroller.Items.Add(albumIcon);
        }
        /// <summary>
        /// Unlike the MusicAlbum overload, this neither checks nor raises the drag-out count.
        /// </summary>
        public void AddBarItemOutside(PhotoAlbum albumIcon)
        {
            albumIcon.LargeTextMode = false;
            albumIcon.MouseMove += new MouseEventHandler(_listViewScroller.cursorAlbum_MouseMove);
            albumIcon.MouseLeftButtonDown += new MouseButtonEventHandler(_listViewScroller.cursorAlbum_MouseLeftButtonDown);
            albumIcon.MouseLeftButtonUp += new MouseButtonEventHandler(_listViewScroller.cursorAlbum_MouseLeftButtonUp);
            _listViewScroller.outsideCanvas.Children.Add(albumIcon);
        }
        /// <summary>
        /// Resets the drag-out count and empties the list; icons already on the outside canvas stay
        /// there.
        /// </summary>
        public void ClearBar()
        {
            ClearAllDragoutAlbumCount();
            this._listViewScroller.Items.Clear();
        }
        private SelectControlAlbumTypeEnum albumType;
        private void UpdateSelectBar()
        {
        }
        #region event
        /// <summary>
        /// The index is the row's child index minus one for the background, so the third row (child
        /// 3) reports 2. The clicked cover becomes the main menu image. Handlers run through
        /// BeginInvoke on pool threads, so they must marshal any UI work. A handler whose
        /// BeginInvoke throws is unsubscribed. MenuClicked must have a subscriber, or
        /// GetInvocationList fails.
        /// </summary>
        private void rec_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Canvas cc = sender as Canvas;
            Image i = cc.Children[1] as Image;
            int index = SubmenuCanvas.Children.IndexOf(sender as UIElement);
            index--;//minus 1
            MainMenuImage.Source = i.Source;

            Delegate[] dlcs = this.MenuClicked.GetInvocationList();
            IEnumerator ie = dlcs.GetEnumerator();
            while (ie.MoveNext())
            {
                MenuEventHandler dlc = (MenuEventHandler)ie.Current;
                try
                {
                    dlc.BeginInvoke(index, null, null);
                }
                catch (Exception ex)
                {
                    this.MenuClicked -= dlc;
                }
            }
            UpdateSelectBar();
        }
        /// <summary>
        /// Hover highlight: clears the row's Rectangle fill on leave and paints it light blue on
        /// enter.
        /// </summary>
        private void rec_MouseLeave(object sender, MouseEventArgs e)
        {
            Canvas cc = sender as Canvas;
            Rectangle c = cc.Children[0] as Rectangle;
            c.Fill = Brushes.Transparent;
        }
        private void rec_MouseEnter(object sender, MouseEventArgs e)
        {
            Canvas cc = sender as Canvas;
            Rectangle c = cc.Children[0] as Rectangle;
            c.Fill = new SolidColorBrush(Color.FromArgb(255, 122, 208, 226));
        }
        /// <summary>
        /// Close button colours for hover, leave and press; the release handler hides the bar.
        /// </summary>
        private void CloseButtonGroup_MouseEnter(object sender, MouseEventArgs e)
        {
            CloseButtonGroup_Circle.Fill = new SolidColorBrush(Color.FromArgb(230, 122, 19, 21));
        }
        private void CloseButtonGroup_MouseLeave(object sender, MouseEventArgs e)
        {
            CloseButtonGroup_Circle.Fill = new SolidColorBrush(Color.FromArgb(230, 35, 31, 32));
        }
        private void CloseButtonGroup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CloseButtonGroup_Circle.Fill = new SolidColorBrush(Color.FromArgb(230, 191, 32, 38));
        }

        private void DraggableArea_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MouseDownTime = System.DateTime.Now;
            pMouseInitialPoint = Mouse.GetPosition(this);
        }

        /// <summary>
        /// bCanMove is cleared only when the bar base holds mouse capture.
        /// </summary>
        private void DraggableArea_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            UIElement ue = sender as UIElement;
            if (ue.IsMouseCaptured)
                bCanMove = false;
        }

        private void DraggableArea_MouseMove(object sender, MouseEventArgs e)
        {
        }
        #endregion

        private void MenuGroup_MouseLeave(object sender, MouseEventArgs e)
        {
            this.MenuGroup_Hover.Visibility = Visibility.Hidden;
            this.MenuGroup_Press.Visibility = Visibility.Hidden;
        }

        private void MenuGroup_MouseEnter(object sender, MouseEventArgs e)
        {
            this.MenuGroup_Hover.Visibility = Visibility.Visible;
            this.MenuGroup_Press.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// On a release over the group, positions SubmenuCanvas directly below MenuGroup and
        /// toggles it. It then marks the event handled and arms the one-shot
        /// SelectBarControl_MouseLeftButtonUp so the next release closes the menu. A release
        /// elsewhere only resets the visuals.
        /// </summary>
        private void MenuGroup_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (MenuGroup.IsMouseOver)
            {
                MenuGroup_Hover.Visibility = Visibility.Visible;
                MenuGroup_Press.Visibility = Visibility.Hidden;
                Canvas.SetLeft(this.SubmenuCanvas, Canvas.GetLeft(MenuGroup));
                Canvas.SetTop(this.SubmenuCanvas, Canvas.GetTop(MenuGroup) + MenuGroup.Height);
                if (SubmenuCanvas.Visibility == Visibility.Visible)
                {
                    SubmenuCanvas.Visibility = Visibility.Hidden;
                }
                else
                {
                    SubmenuCanvas.Visibility = Visibility.Visible;
                }
                e.Handled = true;
                this.MouseLeftButtonUp += new MouseButtonEventHandler(SelectBarControl_MouseLeftButtonUp);
            }
            else
            {
                MenuGroup_Hover.Visibility = Visibility.Hidden;
                MenuGroup_Press.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Raises dlBarMenuMouseDownDelegateHandler before showing the pressed look; the event
        /// needs a subscriber.
        /// </summary>
        private void MenuGroup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.dlBarMenuMouseDownDelegateHandler();
            this.MenuGroup_Hover.Visibility = Visibility.Visible;
            this.MenuGroup_Press.Visibility = Visibility.Visible;
        }

        //Help File事件
        private void btn_Help_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.pathHelp_Hover.Visibility = Visibility.Visible;
            this.pathHelp_Press.Visibility = Visibility.Visible;
            this.pathHelp_Normal.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// This getter has side effects: it clears HelpFile, scans every process for the
        /// "TouchMusic Help" window title, and restores and repositions the first match that has a
        /// window. It sleeps up to 400 ms on the calling thread. A process that can't be read, such
        /// as one that has exited, is skipped.
        /// </summary>
        public bool CheckHelpFile
        {
            get
            {
                bool bIsActive = false;
                HelpFile = null;
                foreach (Process EachProcess in Process.GetProcesses())
                {
                    try
                    {
                        // The title is matched with Contains, so any window whose title includes
                        // the help title counts.
                        if (EachProcess.MainWindowTitle.Contains("TouchMusic Help") == true)
                        {
                            bIsActive = true;
                            HelpFile = EachProcess;

                            IntPtr Pr = EachProcess.MainWindowHandle;
                            // A match without a window still sets the result and HelpFile, but the
                            // scan continues, so a later match replaces it. Only a match with a
                            // window stops the scan.
                            if (Pr != IntPtr.Zero)
                            {
                                Thread.Sleep(200);
                                BringWindowToTop(Pr);
                                ShowWindow(Pr, SW_SHOWNORMAL);
                                Thread.Sleep(200);
                                SetWindowPos(Pr, 0, 100, 100, 500, 400, SWP_NOZORDER | SWP_SHOWWINDOW);
                                break;
                            }
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }

                return bIsActive;
            }
        }
        /// <summary>
        /// Like CheckHelpFile, but it matches on process name, resets Tutorial, and only restores
        /// and raises the first match that has a window, without sleeping or moving it. Processes
        /// that throw when read are skipped.
        /// </summary>
        public bool CheckTutorial
        {
            get
            {
                bool bIsActive = false;
                Tutorial = null;
                foreach (Process EachProcess in Process.GetProcesses())
                {
                    try
                    {
                        if (EachProcess.ProcessName.Contains("Help_TouchMusic") == true)
                        {
                            bIsActive = true;
                            Tutorial = EachProcess;

                            IntPtr Pr = EachProcess.MainWindowHandle;
                            if (Pr != IntPtr.Zero)
                            {
                                ShowWindow(Pr, SW_RESTORE);
                                BringWindowToTop(Pr);
                                break;
                            }
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }

                return bIsActive;
            }
        }
        /// <summary>
        /// The release restores the normal look and opens the help menu.
        /// </summary>
        private void btn_Help_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.pathHelp_Hover.Visibility = Visibility.Visible;
            this.pathHelp_Press.Visibility = Visibility.Hidden;
            this.pathHelp_Normal.Visibility = Visibility.Visible;
            mnu.IsOpen = true;
        }
        /// <summary>
        /// Starts the tutorial executable from the HelpFiles folder beside the assembly only when
        /// CheckTutorial finds no running copy.
        /// </summary>
        private void mnuTutorial_Click(object sender, RoutedEventArgs e)
        {
            if (this.CheckTutorial == false)
                Tutorial = Process.Start(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\HelpFiles\Help_TouchMusic.exe");
        }
        /// <summary>
        /// The help button is disabled around the lookup, which runs on the UI thread and can sleep
        /// for several seconds in CheckHelpFile or GetMUIHelpFilePath.
        /// </summary>
        private void mnuFile_Click(object sender, RoutedEventArgs e)
        {
            this.Btn_Help.IsEnabled = false;
            if (this.CheckHelpFile == false)
            {
                GetMUIHelpFilePath(sHelpFileName);
            }
            this.Btn_Help.IsEnabled = true;
        }
        /// <summary>
        /// Nothing happens when the file is missing. Otherwise it opens the file minimized and
        /// polls for the help window title every 200 ms, up to 20 times (about 4 s), while HelpFile
        /// is not null. If the window appears, it is shown normally and moved to 100,100 with size
        /// 500×400 without changing its Z order.
        /// </summary>
        private void GetMUIHelpFilePath(string sHelpFileName)
        {
            string sPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase)
                         + @"\HelpFiles\TouchMusic-" + sHelpFileName.ToUpper() + ".chm";
            if (System.IO.File.Exists(sPath.ToLower().Replace("file:\\", "")))
            {
                ProcessStartInfo ProInfo = new ProcessStartInfo(sPath);
                ProInfo.WindowStyle = ProcessWindowStyle.Minimized;
                HelpFile = System.Diagnostics.Process.Start(ProInfo);
                IntPtr intPtr = FindWindow(null, "TouchMusic Help");
                int i = 0;
                while (HelpFile != null && intPtr == IntPtr.Zero && i < 20)
                {
                    Thread.Sleep(200);
                    intPtr = FindWindow(null, "TouchMusic Help");
                    i++;
                }

                if (intPtr != IntPtr.Zero)
                {
                    ShowWindow(intPtr, SW_SHOWNORMAL);
                    SetWindowPos(intPtr, 0, 100, 100, 500, 400, SWP_NOZORDER | SWP_SHOWWINDOW);
                }
            }
        }
        private void btn_Help_MouseEnter(object sender, MouseEventArgs e)
        {
            this.pathHelp_Hover.Visibility = Visibility.Visible;
            this.pathHelp_Press.Visibility = Visibility.Hidden;
            this.pathHelp_Normal.Visibility = Visibility.Visible;
        }

        private void btn_Help_MouseLeave(object sender, MouseEventArgs e)
        {
            this.pathHelp_Hover.Visibility = Visibility.Hidden;
            this.pathHelp_Press.Visibility = Visibility.Hidden;
            this.pathHelp_Normal.Visibility = Visibility.Visible;
        }
        public Viewbox Btn_Help
        {
            get { return this.btn_Help; }
        }
        //Speed Change事件
        private void btn_Speed_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.btn_Speed_Press.Visibility = Visibility.Visible;
            this.btn_Speed_Normal.Visibility = Visibility.Visible;
            this.btn_Speed_Hover.Visibility = Visibility.Hidden;
        }

        private void btn_Speed_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.btn_Speed_Press.Visibility = Visibility.Visible;
            this.btn_Speed_Normal.Visibility = Visibility.Hidden;
            this.btn_Speed_Hover.Visibility = Visibility.Hidden;
        }

        private void btn_Speed_MouseEnter(object sender, MouseEventArgs e)
        {
            this.btn_Speed_Press.Visibility = Visibility.Visible;
            this.btn_Speed_Normal.Visibility = Visibility.Hidden;
            this.btn_Speed_Hover.Visibility = Visibility.Hidden;
        }

        private void btn_Speed_MouseLeave(object sender, MouseEventArgs e)
        {
            this.btn_Speed_Press.Visibility = Visibility.Visible;
            this.btn_Speed_Normal.Visibility = Visibility.Hidden;
            this.btn_Speed_Hover.Visibility = Visibility.Visible;
        }
        //編輯清單事件
        private void btn_MusicListEdit_MouseEnter(object sender, MouseEventArgs e)
        {
            this.btn_MusicListEdit_Press.Visibility = Visibility.Visible;
            this.btn_MusicListEdit_Normal.Visibility = Visibility.Visible;
            this.btn_MusicListEdit_Hover.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Minimizes the window found by the player's title for each process whose name contains
        /// that same string. The window is looked up by title, not from the process, so every
        /// matching process acts on the same window. Processes that throw when read are skipped.
        /// </summary>
        public void ShowiTunesWindowMin()
        {
            IntPtr intPtr;
            foreach (Process EachProcess in Process.GetProcesses())
            {
                try
                {//有包住的 不然重開出現crash
                    if (EachProcess.ProcessName.Contains("iTunes") == true)
                    {
                        intPtr = FindWindow(null, "iTunes");
                        if (intPtr != IntPtr.Zero)
                            ShowWindow(intPtr, SW_SHOWMINIMIZED);
                    }
                }
                catch
                {
                    continue;
                }
            }
        }
        /// <summary>
        /// Player 1 restores and raises the titled window for the first matching process that has
        /// one; nothing is started if none exists. Player 0 restores the window with its title or,
        /// when none exists, starts the player by executable name. Other values do nothing.
        /// </summary>
        public void LunchPlayer(int Player)
        {
            //不在播放中 去存取的位置
            if (Player == 1)
            {
                IntPtr intPtr;
                foreach (Process EachProcess in Process.GetProcesses())
                {
                    try
                    {//有包住的 不然重開出現crash
                        if (EachProcess.ProcessName.Contains("iTunes") == true)
                        {
                            intPtr = FindWindow(null, "iTunes");
                            if (intPtr != IntPtr.Zero)
                            {
                                ShowWindow(intPtr, SW_RESTORE);
                                BringWindowToTop(intPtr);
                                break;
                            }
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            else if (Player == 0)
            {
                IntPtr wnd = FindWindow(null, "wmplayer");
                if (wnd != IntPtr.Zero)
                {
                    ShowWindow(wnd, SW_RESTORE);
                    BringWindowToTop(wnd);
                }
                else
                {
                    Process.Start("wmplayer.exe");
                }
            }
        }
        public bool bPressEditList
        {
            get { return bpressEditList; }
            set { bpressEditList = value; }
        }
        /// <summary>
        /// Sets the edit flag and calls DelCheckIsAlbumAdd, which must be assigned, before showing
        /// the pressed look. It then brings the current player forward; any value other than 0 is
        /// treated as player 1.
        /// </summary>
        private void btn_MusicListEdit_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bPressEditList = true;
            DelCheckIsAlbumAdd();
            this.btn_MusicListEdit_Press.Visibility = Visibility.Visible;
            this.btn_MusicListEdit_Normal.Visibility = Visibility.Visible;
            this.btn_MusicListEdit_Hover.Visibility = Visibility.Hidden;
            if (iCurrentPlayer == 0) //Media Player
            {
                //当按下EditList的时候播放器弹出，准备编辑;
                LunchPlayer(0);
            }
            else
            {
                LunchPlayer(1);
            }
        }

        private void btn_MusicListEdit_MouseLeave(object sender, MouseEventArgs e)
        {
            this.btn_MusicListEdit_Press.Visibility = Visibility.Hidden;
            this.btn_MusicListEdit_Normal.Visibility = Visibility.Visible;
            this.btn_MusicListEdit_Hover.Visibility = Visibility.Visible;
        }

        private void btn_MusicListEdit_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.btn_MusicListEdit_Press.Visibility = Visibility.Visible;
            this.btn_MusicListEdit_Normal.Visibility = Visibility.Visible;
            this.btn_MusicListEdit_Hover.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Captures the pointer on the speed rectangle and enables drag updates in
        /// recSpeed_MouseMove.
        /// </summary>
        private void recSpeed_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            (sender as Rectangle).CaptureMouse();
            bDragSpeed = true;
        }
        /// <summary>
        /// Leaving the rectangle ends the drag, so later moves stop changing the speed.
        /// </summary>
        private void recSpeed_MouseLeave(object sender, MouseEventArgs e)
        {
            if (bDragSpeed != false)
                bDragSpeed = false;
        }
        private void recSpeed_MouseMove(object sender, MouseEventArgs e)
        {
            if (bDragSpeed == true)
            {
                // Converts the pointer's X on the track into a 0–100 value. The +10 offset means X
                // = -10 gives 0 and X = 90 gives 50 on the 200-wide track. Above X = 190 the value
                // is held at 100.
                double NowPoint = ((e.GetPosition(pathSpeedTrack).X + 10) / this.pathSpeedTrack.Width) * 100;
                if (NowPoint <= 0)
                {
                    dNowSpeedValue = 0;
                }
                else
                {
                    dNowSpeedValue = Math.Min(NowPoint, 100);
                }
                // Handlers get the clamped value through BeginInvoke on pool threads; one whose
                // BeginInvoke throws is unsubscribed. SpeedChanged must have a subscriber during a
                // drag.
                Delegate[] dlcs = SpeedChanged.GetInvocationList();
                IEnumerator ie = dlcs.GetEnumerator();
                while (ie.MoveNext())
                {
                    SpeedEventHandler dlc = (SpeedEventHandler)ie.Current;
                    try
                    {
                        dlc.BeginInvoke(dNowSpeedValue, null, null);
                    }
                    catch (Exception ex)
                    {
                        this.SpeedChanged -= dlc;
                    }
                }
                // Queues a slider redraw at Background priority so it does not compete with input
                // handling.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                    new dlChangeSpeedProgressDelegate(UpdateNowSpeedProgress));
            }
        }
        /// <summary>
        /// Repeats the move calculation once more so listeners receive the release position, then
        /// releases capture. The drag flag is cleared whether or not a drag was active.
        /// </summary>
        private void recSpeed_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bDragSpeed == true)
            {
                double NowPoint = ((e.GetPosition(pathSpeedTrack).X + 10) / this.pathSpeedTrack.Width) * 100;
                if (NowPoint <= 0)
                {
                    dNowSpeedValue = 0;
                }
                else
                {
                    dNowSpeedValue = Math.Min(NowPoint, 100);
                }
                Delegate[] dlcs = SpeedChanged.GetInvocationList();
                IEnumerator ie = dlcs.GetEnumerator();
                while (ie.MoveNext())
                {
                    SpeedEventHandler dlc = (SpeedEventHandler)ie.Current;
                    try
                    {
                        dlc.BeginInvoke(dNowSpeedValue, null, null);
                    }
                    catch (Exception ex)
                    {
                        this.SpeedChanged -= dlc;
                    }
                }
                (sender as Rectangle).ReleaseMouseCapture();
            }
            bDragSpeed = false;
        }
        //SelectBar收縮事件
        private void CloseButtonGroup_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            bIsVisible = false;
            this.Hidden();
            CloseSelectBar();

        }
        /// <summary>
        /// The timer starts even when a fade is already running and the call returns early. Opacity
        /// animates from 0, so the frame jumps to transparent before fading in over 300 ms.
        /// </summary>
        public void Show()
        {
            tTmrSpeedProgressUpdate.Start();
            if (bIsFadeAnimating == true)
                return;
            bIsFadeAnimating = true;
            bIsVisible = true;
            MainFrame.Visibility = Visibility.Visible;
            DoubleAnimation fadeIn = new DoubleAnimation();
            fadeIn.From = 0;
            fadeIn.To = 1.0;
            fadeIn.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 300));
            fadeIn.Completed += new EventHandler(FadeIn_Completed);
            MainFrame.BeginAnimation(UserControl.OpacityProperty, fadeIn);
        }
        /// <summary>
        /// Makes the frame and album list visible and clears the fade guard so Show or Hidden can
        /// run again.
        /// </summary>
        void FadeIn_Completed(object sender, EventArgs e)
        {
            bIsFadeAnimating = false;
            MainFrame.Visibility = Visibility.Visible;
            _listViewScroller.Visibility = Visibility.Visible;
            this.bIsVisible = true;
        }
        /// <summary>
        /// The timer stops before the guard check, so redraws halt even when an in-flight fade
        /// makes this return early. The submenu hides at once, while the frame and list hide only
        /// when the fade-out completes.
        /// </summary>
        public void Hidden()
        {
            tTmrSpeedProgressUpdate.Stop();
            if (bIsFadeAnimating == true)
                return;
            bIsFadeAnimating = true;
            bIsVisible = false;
            DoubleAnimation fadeOut = new DoubleAnimation();
            fadeOut.From = 1.0;
            fadeOut.To = 0;
            fadeOut.Duration = new Duration(new TimeSpan(0, 0, 0, 0, 300));
            fadeOut.Completed += new EventHandler(FadeOut_Completed);
            MainFrame.BeginAnimation(UserControl.OpacityProperty, fadeOut);
            this.SubmenuCanvas.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Hides everything at once without animation or touching the timer; the guard is set and
        /// cleared within the call.
        /// </summary>
        public void FirstTimeHidden()
        {
            if (bIsFadeAnimating == true)
                return;
            bIsFadeAnimating = true;
            bIsVisible = false;
            SubmenuCanvas.Visibility = Visibility.Hidden;
            MainFrame.Visibility = Visibility.Hidden;
            _listViewScroller.Visibility = Visibility.Hidden;
            bIsFadeAnimating = false;
        }
        public Visibility GetMainFrameVisibility
        {
            get { return MainFrame.Visibility; }
        }
        /// <summary>
        /// Hides the frame and list only after opacity reaches 0, then clears the fade guard.
        /// </summary>
        void FadeOut_Completed(object sender, EventArgs e)
        {
            MainFrame.Visibility = Visibility.Hidden;
            _listViewScroller.Visibility = Visibility.Hidden;
            bIsFadeAnimating = false;
        }

        /// <summary>
        /// 滑鼠速度調整更新bar
        /// </summary>
        private void tTmrSpeedProgressUpdate_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                new dlChangeSpeedProgressDelegate(UpdateNowSpeedProgress));
        }
        /// <summary>
        /// Write-only; the new value appears on the next timer redraw and is not sent to
        /// SpeedChanged.
        /// </summary>
        public double dDefaultSpeedValue
        {
            set
            {
                this.dNowSpeedValue = value;
            }
        }
        /// <summary>
        /// 滑鼠速度調整 進度條
        /// </summary>
        private void UpdateNowSpeedProgress()
        {
            // Maps the 0–100 speed onto the track. With pathSpeedTrack at width 200 and
            // pathSpeedHandle at width 20, the usable length is 200 - 10 = 190. A speed of 50 gives
            // a progress width of 95, and the handle's left edge sits at Left(pathSpeedTrack) + 95
            // - 5 = 90 when pathSpeedTrack is at Canvas.Left 0.
            double speedPortion = dNowSpeedValue / 100;
            this.recSpeedProgress.Width = (this.pathSpeedTrack.Width - pathSpeedHandle.Width / 2) * speedPortion;
            this.btn_Speed_Handle.SetValue(Canvas.LeftProperty,Canvas.GetLeft(this.pathSpeedTrack)+recSpeedProgress.Width-pathSpeedHandle.Width/4);
        }
        private delegate void dlChangeSpeedProgressDelegate();

        /// <summary>
        /// Adds to the same SpeedChanged list that the slider drag notifies asynchronously.
        /// </summary>
        public void AddSpeedChangedHandler(SpeedEventHandler handler)
        {
            this.SpeedChanged += handler;
        }
        /// <summary>
        /// Empty handlers that the markup can wire to without any effect.
        /// </summary>
        private void Path_4_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void Path_4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }
        /// <summary>
        /// Raises dlBarMouseDownDelegateHandler on every left press on the control; it needs a
        /// subscriber.
        /// </summary>
        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.dlBarMouseDownDelegateHandler(); //回傳 通知MouseMain 所有執行緒都Drag
        }

        /// <summary>
        /// Forward drag sync and size mode to the album list scroller.
        /// </summary>
        public void SyncAlbumDragIn(MusicAlbum cursorAlbum, bool bIsPortalMode)
        {
            this._listViewScroller.SyncAlbumDragIn(cursorAlbum, bIsPortalMode);
        }
        public void SyncAlbumDragOut(MusicAlbum cursorAlbum, bool bIsPortalMode)
        {
            this._listViewScroller.SyncAlbumDragOut(cursorAlbum, bIsPortalMode);
        }
        public void SetSmall(bool bIsSmall)
        {
            this._listViewScroller.bIsSmall = bIsSmall;
        }
    }
}
