/*
 * Lets the user drop trajectory files onto the window and merges each into one shared
 * Trajectory_group. The user can then save or clear the merged set. Grid_Drop passes the file's
 * lines to Tgroup_Add and shows the aircraft count, action count and speed on the label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Trajectory_merge
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The one group that every drop adds to. Clearing replaces its list but keeps the object.
        /// </summary>
        Trajectory_group group=new Trajectory_group();
      public MainWindow()
        {
            InitializeComponent();

        }
        private void Grid_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.Link;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
        }
        private void Grid_Drop(object sender, DragEventArgs e)
        {
            // Only the first of several dropped files is read.
            string name = ((Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
            string[] lines;
            try
            {
                lines = File.ReadAllLines(name);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // A folder, or a locked or unreadable file, is refused like any other bad file.
                lines = null;
            }
            if(lines == null || !group.Tgroup_Add(lines))
            {
                // Every failure shows the speed message, including unreadable files, line-count
                // mismatches and parse errors.
                lab.Content = "速度不匹配请重试";

            }
            else
            lab.Content = $"飞机数量 {group.Trajectories.Count}" +
                $"动作 {group.Trajectories[0].Tmotion_Datas.Count} " +
                $"速度 {group.Trajectory_speed}";
            
            
        }

        private void Button_ClickSave(object sender, RoutedEventArgs e)
        {
            // Writes New.txt in the current working directory and replaces any earlier file. An
            // empty group writes an empty file.
            File.WriteAllText("New.txt", group.ToStringBuilder().ToString());
        }

        private void Button_ClickRemove(object sender, RoutedEventArgs e)
        {
            group.Trajectories = new List<Trajectory>();
            // Setting the speed back to zero lets the next dropped file set any nonzero speed.
            group.Trajectory_speed = 0;
            lab.Content = "已清空";
        }
    }
}
