using DebugViewer.Engine;
using Extensions;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.ComponentModel;
using System.Windows.Media.Animation;
using System.Windows.Media.Converters;

namespace DebugViewer
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region Private member

        private OutputDebugStringListener listener = new OutputDebugStringListener();

        private float _opacityValue = 1;

        private bool _isEnableLogging = true;
        
        private MyFontClass _myFont = new MyFontClass(new System.Drawing.Font("Segoe UI", 12, System.Drawing.FontStyle.Regular));
        
        private ObservableCollection<TabItem> _tabItems;

        private TabItem _tabAdd;

        private bool _isMaximize;

        private bool _isRename;

        private bool _isAlwaysOnTop;

        private bool _isAutoScroll;

        private string _maximumLineStr;

        private int removeCount = 0;
        
        private int errorCount = 0;

        private int test_count;
        #endregion Private member

        public static RoutedCommand PreviousCommand = new RoutedCommand();        
        public static RoutedCommand NextCommand = new RoutedCommand();        
        public static RoutedCommand AlwaysOnTopCommand = new RoutedCommand();        
        public static RoutedCommand AutoScrollCommand = new RoutedCommand();        
        public static RoutedCommand EnableLoginCommand = new RoutedCommand();        
        public static RoutedCommand FontCommand = new RoutedCommand();        
        public static RoutedCommand SaveCommand = new RoutedCommand();        
        public static RoutedCommand SaveAllCommand = new RoutedCommand();        
        public static RoutedCommand ClearCommand = new RoutedCommand();        
        public static RoutedCommand ClearAllCommand = new RoutedCommand();        
        public static RoutedCommand CopyCommand = new RoutedCommand();        
        public static RoutedCommand DeleteCommand = new RoutedCommand();        
        public static RoutedCommand OpenCommand = new RoutedCommand();        
        public static RoutedCommand OpenAllCommand = new RoutedCommand();        
        public static RoutedCommand PlusOpacityCommand = new RoutedCommand();        
        public static RoutedCommand MinusOpacityCommand = new RoutedCommand();

        #region Public property
        public float OpacityValue
        {
            get { return _opacityValue; }
            set { SetProperty(ref _opacityValue, value);
                RaisePropertyChanged("OpacityValuePercent");
            }
        }

        public float OpacityValuePercent
        {
            get { return this.OpacityValue * 100; }
            set { this.OpacityValue = value / 100;
            }
        }
        
        public bool IsMaximize
        {
            get { return _isMaximize; }
            set { SetProperty(ref _isMaximize, value); }
        }

        public bool IsRename
        {
            get { return _isRename; }
            set { SetProperty(ref _isRename, value); }
        }

        public bool IsAlwaysOnTop
        {
            get { return _isAlwaysOnTop; }
            set { SetProperty(ref _isAlwaysOnTop, value); 
                
                if(value)
                {
                    this.Topmost = true;
                }
                else
                {
                    this.Topmost = false;
                }
            }
        }

        public bool IsAutoScroll
        {
            get { return _isAutoScroll; }
            set { SetProperty(ref _isAutoScroll, value); }
        }
        
        public int MaximumLine
        {
            get { return int.Parse(this.MaximumLineStr); }
        }

        public string MaximumLineStr
        {
            get { return _maximumLineStr; }
            set { SetProperty(ref _maximumLineStr, value); }
        }

        public bool IsEnableLogging
        {
            get { return _isEnableLogging; }
            set { SetProperty(ref _isEnableLogging, value); }
        }

        public MyFontClass MyFont
        {
            get { return _myFont; }
            set { SetProperty(ref _myFont, value); }
        }
        #endregion Public property
    
        #region Public Event

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        
        #region "Notify Methods"

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    
        #region Public Method
        #region Constructor

        public MainWindow()
        {
            InitializeComponent();
        
            DataContext = this;

            PreviousCommand.InputGestures.Add(new KeyGesture(Key.Tab, ModifierKeys.Shift));            
            NextCommand.InputGestures.Add(new KeyGesture(Key.Tab));            
            AlwaysOnTopCommand.InputGestures.Add(new KeyGesture(Key.T, ModifierKeys.Control));            
            AutoScrollCommand.InputGestures.Add(new KeyGesture(Key.U, ModifierKeys.Control));            
            EnableLoginCommand.InputGestures.Add(new KeyGesture(Key.E, ModifierKeys.Control));            
            FontCommand.InputGestures.Add(new KeyGesture(Key.F, ModifierKeys.Control));            
            CopyCommand.InputGestures.Add(new KeyGesture(Key.C, ModifierKeys.Control));            
            DeleteCommand.InputGestures.Add(new KeyGesture(Key.Delete));            
            SaveCommand.InputGestures.Add(new KeyGesture(Key.S, ModifierKeys.Control));            
            SaveAllCommand.InputGestures.Add(new KeyGesture(Key.S, ModifierKeys.Control | ModifierKeys.Shift));            
            ClearCommand.InputGestures.Add(new KeyGesture(Key.X, ModifierKeys.Control));            
            ClearAllCommand.InputGestures.Add(new KeyGesture(Key.X, ModifierKeys.Control | ModifierKeys.Shift));            
            OpenCommand.InputGestures.Add(new KeyGesture(Key.O, ModifierKeys.Control));            
            OpenAllCommand.InputGestures.Add(new KeyGesture(Key.O, ModifierKeys.Control | ModifierKeys.Shift));            
            PlusOpacityCommand.InputGestures.Add(new KeyGesture(Key.Add));            
            PlusOpacityCommand.InputGestures.Add(new KeyGesture(Key.OemPlus));            
            MinusOpacityCommand.InputGestures.Add(new KeyGesture(Key.Subtract));            
            MinusOpacityCommand.InputGestures.Add(new KeyGesture(Key.OemMinus));

            try
            {
                _tabItems = new ObservableCollection<TabItem>();
                tabDynamic.ItemsSource = _tabItems;
                _tabAdd = new TabItem();
                _tabAdd.Header = "+";
                _tabAdd.Name = "TabAdd";
                _tabAdd.MouseLeftButtonUp += new MouseButtonEventHandler(tabAdd_MouseLeftButtonUp);

                _tabItems.Add(_tabAdd);

                for (int i = 0; i < 10; i++)
                {
                    AddTabItem();
                }

                tabDynamic.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            listener.messageProcessor.RenderMessage += PrintStr;
        }
        #endregion Constructor

        #region Public Command
        private void PreviousCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (tabDynamic.SelectedIndex == 0)
            {
                tabDynamic.SelectedIndex = _tabItems.Count() - 2;
            }
            else
            {
                tabDynamic.SelectedIndex = tabDynamic.SelectedIndex - 1;
            }
        }

        private void NextCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (tabDynamic.SelectedIndex == _tabItems.Count() - 2)
            {
                tabDynamic.SelectedIndex = 0;
            }
            else
            {
                tabDynamic.SelectedIndex = tabDynamic.SelectedIndex + 1;
            }
        }

        private void AlwaysOnTopCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.IsAlwaysOnTop = !this.IsAlwaysOnTop;
        }

        private void AutoScrollCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.IsAutoScroll = !this.IsAutoScroll;
        }

        private void EnableLoginCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.IsEnableLogging = !this.IsEnableLogging;
        }

        private void FontCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            btnFont_Click(null, null);
        }

        private void SaveCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Savebtn_Click(null, null);
        }

        private void SaveAllCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            SaveAllbtn_Click(null, null);
        }

        private void ClearCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            MyTabItem myTabItem = tabDynamic.SelectedItem as MyTabItem;
            myTabItem.Items.Clear();
        }

        private void ClearAllCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            foreach (TabItem tabItem in this._tabItems)
            {
                if (tabItem != _tabAdd)
                {
                    MyTabItem myTabItem = tabItem as MyTabItem;
                    myTabItem.Items.Clear();
                }
            }            
        }

        private void CopyCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Copybtn_Click(null, null);
        }

        private void DeleteCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Deletebtn_Click(null, null);
        }

        private void OpenCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Openbtn_Click(null, null);
        }

        private void OpenAllCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            OpenAllbtn_Click(null, null);
        }

        private void PlusOpacityCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.OpacityValue += 0.2f;
            if (this.OpacityValue >= 1.0)
                this.OpacityValue = 1;
        }

        private void MinusOpacityCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.OpacityValue -= 0.2f;
            if (this.OpacityValue <= 0.1)
                this.OpacityValue = 0.1f;
        }
        #endregion

        #endregion Public Method

        #region Private Method

        #region tabitem
        private void SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            storage = value;
            RaisePropertyChanged(propertyName);
        }

        private TabItem AddTabItem()
        {
            int count = _tabItems.Count;

            // create new tab item
            MyTabItem tab = new MyTabItem();            
            string header = string.Format("Tab {0}", count);
            var i = 0;
            for(int n = 0; n < _tabItems.Count(); n++)
            {
                if (header == _tabItems[n].Header.ToString())
                {
                    header = string.Format("Tab {0} ({1})", count, ++i);
                    n = 0;
                }
            }
            tab.Header = header;
            string name = string.Format("Tab{0}", count);
            i = 0;
            for (int n = 0; n < _tabItems.Count(); n++)
            {
                if (name == _tabItems[n].Name.ToString())
                {
                    name = string.Format("Tab{0}_{1}", count, ++i);
                    n = 0;
                }
            }
            tab.Name = name;
            tab.HeaderTemplate = tabDynamic.FindResource("TabHeader") as DataTemplate;
            tab.Content = tab.Items;
                        
            // insert tab item right before the last (+) tab item
            _tabItems.Insert(count-1, tab);

            return tab;
        }
        #endregion tabitem

        #region Button add tab
        private void tabAdd_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var tab = tabDynamic.SelectedItem as TabItem;            
            var myTabItem = tabDynamic.SelectedItem as MyTabItem;
            if (tab == null) return;
            if (myTabItem != null) return;            
            if (tab.Equals(_tabAdd))
            {
                // clicking the last tab (+)
                TabItem newTab = AddTabItem();
                tabDynamic.SelectedItem = newTab;
            }
        }
        #endregion Button add tab

        #region Listbox
        private void TextBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (sender as TextBox).IsReadOnly = false;
            (sender as TextBox).SelectAll();
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).IsReadOnly = true;
        }
        #endregion Listbox

        #region Rename tabitem
        private void tab_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            IsRename = true;
            Focus();
        }
        #endregion Rename tabitem

        #region Turnon_off auto scroll
        private void tabDynamic_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0 && e.AddedItems[0] is MyTabItem myTabItem)
            {
                TurnOnOffAutoScroll();
            }
        }
        #endregion Turnon_off auto scroll

        #region Button delete tabitem
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            string tabName = (sender as System.Windows.Controls.Button).CommandParameter.ToString();

            var tabToDelete = tabDynamic.Items.Cast<TabItem>().Where(i => i.Name.Equals(tabName)).SingleOrDefault();
        
            if (tabToDelete == null)
            {
                  return;
            }
      
            if (this._tabItems.Count < 3)
            {
                  MessageBox.Show("Cannot remove last tab.");
            }
            else if (MessageBox.Show(string.Format("Are you sure you want to remove the tab '{0}'?", tabToDelete.Header.ToString()), "Remove Tab",
                MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                  TabItem selectedTab = tabDynamic.SelectedItem as TabItem;

                  this._tabItems.Remove(tabToDelete);
            
                  if (selectedTab == null || selectedTab.Equals(tabToDelete))
                  {
                              selectedTab = this._tabItems[0];
                  }

                  tabDynamic.SelectedItem = selectedTab;
            }
        
        }
        #endregion Button delete tabitem

        #region Rename tabitem
        private void textBlock2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                IsRename = false;
        }

        private void textBlock2_LostFocus(object sender, RoutedEventArgs e)
        {
            IsRename = false;
        }
        #endregion Rename tabitem

        #region Font setting

        #region Font_Click
        private void btnFont_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FontDialog ft = new System.Windows.Forms.FontDialog();

            ft.ShowEffects = false;

            ft.Font = new System.Drawing.Font(MyFont.MyFontFamily.ToString(), (float)MyFont.MyFontSize, MyFont.MyFontStyle);

            if (ft.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                MyFont = new MyFontClass(ft.Font);
            }
        }
        #endregion Font_Click
        #endregion Font setting

        #region Next, Previous button

        #region Previous button
        private void Previous_Click(object sender, RoutedEventArgs e)
        {
            if (tabDynamic.SelectedIndex == 0)
            {
                tabDynamic.SelectedIndex = _tabItems.Count() - 2;
            }
            else
            {
                tabDynamic.SelectedIndex = tabDynamic.SelectedIndex - 1;
            }
        }
        #endregion Previous button

        #region Next button
        private void Next_Click(object sender, RoutedEventArgs e)
        {
            if (tabDynamic.SelectedIndex == _tabItems.Count() - 2)
            {
                tabDynamic.SelectedIndex = 0;
            }
            else
            {
                tabDynamic.SelectedIndex = tabDynamic.SelectedIndex + 1;
            }
        }
        #endregion Next button

        #endregion Next, Previous button

        #region Exit button
        private void Exitbtb_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }
        #endregion Exit button

        #region Save button

        #region Save button
        private void Savebtn_Click(object sender, RoutedEventArgs e)
        {
            MyTabItem myTabItem = tabDynamic.SelectedItem as MyTabItem;
            string[] array = myTabItem.Items.Select(s => s).Select(s => s.Text).ToArray();
            string list = string.Join("\n", array);

            var tabToSave = tabDynamic.SelectedItem as TabItem;
            int index = _tabItems.IndexOf(tabToSave);

            SaveFileDialog save = new SaveFileDialog();
            if (save.ShowDialog() == true)
            {
                File.WriteAllText(save.FileName + "_" + (index + 1).ToString() + ".txt", list);
            }
        }
        #endregion Save button

        #region Save all button
        private void SaveAllbtn_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            if (save.ShowDialog() == true)
            {
                foreach (TabItem tabItem in this._tabItems)
                {
                    if (tabItem != _tabAdd)
                    {
                        MyTabItem myTabItem = tabItem as MyTabItem;
                        string[] array = myTabItem.Items.Select(s => s).Select(s => s.Text).ToArray();
                        string list = string.Join("\n", array);

                        int index = _tabItems.IndexOf(tabItem);

                        File.WriteAllText(save.FileName + "_" + (index + 1).ToString() + ".txt", list);
                    }
                }
            }
        }
        #endregion Save all button

        #endregion  Save button

        #region Open button

        #region Open button
        private void Openbtn_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();  
            open.Title = "Open Text File";
            open.Filter = "Text|*.txt|All|*.*";

            if (open.ShowDialog() == true)
            {
                string name = System.IO.Path.GetFileNameWithoutExtension(open.FileName);
                string number = name.Split('_').Last();

                if(name.Split('_').Count() <2)
                {
                    MessageBox.Show("Can't load this file. Please try other file!!!");
                    return;
                }                

                int index = -1;
                if (Int32.TryParse(number, out var tabNumber))
                {
                    index = tabNumber - 1;
                }

                if (index < 0)
                {
                    MessageBox.Show("Can't load this file. Please try other file!!!");
                    return;
                }

                MessageBoxResult result = MessageBox.Show("Current data in this tab will be clear. Are you sure still load file in this tab ?", "Open file", MessageBoxButton.YesNoCancel);

                if (result == MessageBoxResult.Yes)
                {
                    string[] lines = File.ReadAllText(open.FileName).Split('\n');

                    MyTabItem myTabItem = tabDynamic.SelectedItem as MyTabItem;

                    myTabItem.Items.Clear();

                    for (int i = 0; i < lines.Length; i++)
                    {
                        if(i == lines.Length - 1)
                        {
                            TurnOnOffAutoScroll();
                            myTabItem.Items.Add(new Item(lines[i]));
                        }
                        else
                        {
                            myTabItem.Items.Add(new Item(lines[i]));
                        }
                    }
                }

                if(result == MessageBoxResult.No)
                {
                    string[] lines = File.ReadAllText(open.FileName).Split('\n');

                    AddTabItem();
                    
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (i == lines.Length - 1)
                        {
                            TurnOnOffAutoScroll();
                            MyTabItem tabItem = _tabItems[_tabItems.Count - 2] as MyTabItem;
                            tabItem.Items.Add(new Item(lines[i]));
                        }
                        else
                        {
                            MyTabItem tabItem = _tabItems[_tabItems.Count - 2] as MyTabItem;
                            tabItem.Items.Add(new Item(lines[i]));
                        }
                    }
                    
                    tabDynamic.SelectedItem = _tabItems[_tabItems.Count - 2];
                }
            }
        }
        #endregion Open button

        #region Open all button
        private void OpenAllbtn_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Title = "Open All";
            open.Filter = "Text|*.txt|All|*.*";
            if (open.ShowDialog() == true)
            {                
                OpenAll(System.IO.Path.GetFileName(open.FileName), System.IO.Path.GetDirectoryName(open.FileName));
            }
        }

        public void OpenAll(string filename, string directory)
        {
            string name = Path.GetFileNameWithoutExtension(filename);
            string number = name.Split('_').Last();

            if (name.Split('_').Count() < 2)
            {
                MessageBox.Show("Can't load this file. Please try other file!!!");
                return;
            }

            int index = -1;
            if (Int32.TryParse(number, out var tabNumber))
            {
                index = tabNumber - 1;
            }

            if (index < 0)
            {
                MessageBox.Show("Can't load this file. Please try other file!!!");
                return;
            }
            
            foreach (TabItem tabItem in this._tabItems)
            {
                if (tabItem != _tabAdd)
                {
                    MyTabItem myTabItem = tabItem as MyTabItem;
                    myTabItem.Items.Clear();
                }
            }

            string prefix = name.Remove(name.Length - number.Length - 1);
            string[] files = Directory.GetFiles(directory, "*.txt", SearchOption.TopDirectoryOnly);

            foreach (string file in files)
            {
                string fileName = Path.GetFileNameWithoutExtension(file);
                string fileNumber = fileName.Split('_').Last();

                if (fileName.Split('_').Count() < 2)
                {
                    continue;
                }

                string filePrefix = fileName.Remove(fileName.Length - fileNumber.Length - 1);
                
                if (prefix != filePrefix)
                {
                    continue;
                }

                int fileIndex = -1;
                if (Int32.TryParse(fileNumber, out var fileTabNumber))
                {
                    fileIndex = fileTabNumber - 1;
                }

                if (fileIndex < 0)
                {
                    MessageBox.Show("Can't load this file. Please try other file!!!");
                    continue;
                }

                string[] lines = File.ReadAllText(file).Split('\n');

                if (fileIndex < _tabItems.Count - 1)
                {
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (i == lines.Length - 1)
                        {
                            TurnOnOffAutoScroll();
                            MyTabItem myTabItem = _tabItems[fileIndex] as MyTabItem;
                            myTabItem.Items.Add(new Item(lines[i]));
                        }
                        else
                        {
                            MyTabItem myTabItem = _tabItems[fileIndex] as MyTabItem;
                            myTabItem.Items.Add(new Item(lines[i]));
                        }
                    }
                }
                else
                {
                    for (int i = _tabItems.Count; i <= fileIndex + 1; i++)
                    {
                        AddTabItem();
                    }

                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (i == lines.Length - 1)
                        {
                            TurnOnOffAutoScroll();
                            MyTabItem myTabItem = _tabItems[fileIndex] as MyTabItem;
                            myTabItem.Items.Add(new Item(lines[i]));
                        }
                        else
                        {
                            MyTabItem myTabItem = _tabItems[fileIndex] as MyTabItem;
                            myTabItem.Items.Add(new Item(lines[i]));
                        }
                    }
                }
            }

            tabDynamic.SelectedItem = _tabItems[0];
        }
        #endregion Open all button
        #endregion Open button

        #region Copy button
        private void Copybtn_Click(object sender, RoutedEventArgs e)
        {
            MyTabItem myTabItem = tabDynamic.SelectedItem as MyTabItem;
            string[] array = myTabItem.Items.Select(s => s).Where(s => s.IsSelected == true).Select(s => s.Text).ToArray();
            string list = string.Join("\n", array);
            System.Windows.Clipboard.SetText(list);
        }
        #endregion Copy button

        #region Delete button
        private void Deletebtn_Click(object sender, RoutedEventArgs e)
        {
            MyTabItem myTabItem = tabDynamic.SelectedItem as MyTabItem;
            foreach (Item item in myTabItem.Items.Select(s => s).Where(s => s.IsSelected == true).ToList())
            {
                myTabItem.Items.Remove(item);
            }
        }
        #endregion Delete button

        #region Clear button

        #region Clear button
        private void Clearbtn_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to clear data in this tab ?", "Clear Tab",
                MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                MyTabItem myTabItem = tabDynamic.SelectedItem as MyTabItem;
                myTabItem.Items.Clear();
            }
        }
        #endregion Clear button

        #region Clear all button
        private void ClearAllbtn_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to clear data in all tab ?", "Clear All Tab",
                MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                foreach (TabItem tabItem in this._tabItems)
                {
                    if (tabItem != _tabAdd)
                    {
                        MyTabItem myTabItem = tabItem as MyTabItem;
                        myTabItem.Items.Clear();
                    }
                }
            }
        }
        #endregion Clear all button

        #endregion Clear button

        #region  Maximize button

        #region Minimize button
        private void Minimize_Click(object sender, RoutedEventArgs e)
        {
            Window window = this;
            if (window != null)
            {
                if (window.WindowState == WindowState.Minimized)
                {
                    window.WindowState = WindowState.Normal;
                }
                else
                {
                    window.WindowState = WindowState.Minimized;
                }
            }
        }
        #endregion Minimize button

        #region Maximize button
        private void Maximize_Click(object sender, RoutedEventArgs e)
        {
            Window window = this;
            if (window != null)
            {
                if (window.WindowState == WindowState.Maximized)
                {
                    window.WindowState = WindowState.Normal;
                    IsMaximize = false;
                }
                else
                {
                    window.WindowState = WindowState.Maximized;
                    IsMaximize = true;
                }
            }
        }
        #endregion Maximize button

        #endregion  Maximize button

        #region Move Window
        private void Move_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Window window = this;
            if (window != null)
            {
                window.DragMove();
            }
        }
        #endregion Move Window

        #region Drag file to window
        private void Grid_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] data = e.Data.GetData(DataFormats.FileDrop) as string[];

                if (data != null && data.Count() == 1)
                {
                    if (Path.GetExtension(data[0]).Equals(".txt", StringComparison.InvariantCultureIgnoreCase))
                    {                        
                        string file = data[0];
                        string filename = Path.GetFileName(file);
                        string directory = Path.GetDirectoryName(file);                        
                        OpenAll(filename, directory);
                    }
                    else
                    {
                        MessageBox.Show("Not a text file");
                        return;
                    }
                }
                else 
                if (data != null)
                {
                    MessageBox.Show("Select 1 file only");
                    return;
                }
            }
        }

        private void TextBlock_Drop(object sender, DragEventArgs e)
        {
            TextBlock txb = sender as TextBlock;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] data = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (data != null && data.Length != 0)
                {
                    txb.Text = data[0];
                }
            }
        }
        #endregion  //Drag file to window
            
        #region PrintStr And Turn On/OffAutoScroll
        private void PrintStr(int ntab, string message)
        {
            if (this.IsEnableLogging)
            {
                if (ntab < _tabItems.Count - 1)
                {
                    MyTabItem ntabItem = _tabItems[ntab] as MyTabItem;
                             
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            while (ntabItem.Items.Count >= this.MaximumLine)
                            {
                                ntabItem.Items.Remove(ntabItem.Items.First());
                                ++removeCount;
                            }
                        }
                        catch (Exception)
                        {
                            errorCount++;
                        }           

                        ntabItem.Items.Add(new Item(message) { Index = ntabItem.Items.Count(), });

                        TurnOnOffAutoScroll();
                    }));
                }
            }
        }

        private void TurnOnOffAutoScroll()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (IsAutoScroll)
                {
                    IsAutoScroll = !IsAutoScroll;
                    IsAutoScroll = !IsAutoScroll;
                }
            }));
        }
        #endregion PrintStr

        #region Window operation
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // start listening debug message
            listener.Start();

            IsAutoScroll = true;
            IsAlwaysOnTop = true;
        }
                        
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // stop listening debug message
            listener.Dispose();

            IsAutoScroll = false;
            IsAlwaysOnTop = false;
        }

        private void Grid_DragEnter(object sender, DragEventArgs e)
        {
            Activate();
            Focus();
        }
        #endregion

        #region Test button
        private void test_Click(object sender, RoutedEventArgs e)
        {
            MyTabItem myTabItem = tabDynamic.SelectedItem as MyTabItem;
            myTabItem.Items.Add(new Item(test_count.ToString()));
            test_count++;
        }
        #endregion Test button
        #endregion Private Method
    }
}
