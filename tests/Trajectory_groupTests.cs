/*
 * Tests how Trajectory_group merges dropped path files, refuses bad ones and writes the merged set
 * back out. Drop writes the lines to a temporary file and feeds what it reads back to Tgroup_Add.
 * In each line, the part before ":" is the speed and each "|"-separated entry is one aircraft's
 * step, so a file's lines are successive steps.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Trajectory_merge
{
    public class Trajectory_groupTests
    {
        // Drops a path file as MainWindow.Grid_Drop does: the file's lines go to Tgroup_Add.
        private static bool Drop(Trajectory_group group, params string[] lines)
        {
            // A random file name gives every call its own file.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllLines(path, lines);
            try
            {
                return group.Tgroup_Add(File.ReadAllLines(path));
            }
            finally
            {
                // Deleting in finally removes the file even when Tgroup_Add throws.
                File.Delete(path);
            }
        }

        [Fact]
        public void Merge_AppendsEachFilesAircraftWithStepsInFileOrder()
        {
            Trajectory_group group = new Trajectory_group();

            // Two aircraft with three steps each, at speed 200.
            Assert.True(Drop(group, "200:1,0,0,1,1,1|2,0,0,1,1,1", "200:1,1,0,1,1,1|2,1,0,1,1,1", "200:1,2,0,1,1,1|2,2,0,1,1,1"));
            // A second file with the same speed and step count adds a third aircraft.
            Assert.True(Drop(group, "200:3,0,0,1,1,1", "200:3,1,0,1,1,1", "200:3,2,0,1,1,1"));

            Assert.Equal(new[] { 1, 2, 3 }, group.Trajectories.Select(t => t.ID));
            Assert.Equal(200, group.Trajectory_speed);
            for (int i = 0; i < 3; i++)
            {
                // P_x follows each aircraft's first field and P_y the step, 0 to 2.
                Assert.Equal(new[] { i + 1, i + 1, i + 1 }, group.Trajectories[i].Tmotion_Datas.Select(m => m.P_x));
                Assert.Equal(new[] { 0, 1, 2 }, group.Trajectories[i].Tmotion_Datas.Select(m => m.P_y));
            }
        }

        [Fact]
        public void Refusals_LeaveTheSetAsItWas()
        {
            Trajectory_group empty = new Trajectory_group();
            // Speed 0 is refused, and so is a whole file whose second line has a non-numeric
            // field; nothing from its valid first line is kept.
            foreach (string[] lines in new[] { new[] { "0:1,0,0,1,1,1" }, new[] { "300:1,0,0,1,1,1", "300:x,1,0,1,1,1" } })
            {
                Assert.False(Drop(empty, lines));
                Assert.Empty(empty.Trajectories);
                Assert.Equal(0, empty.Trajectory_speed);
            }

            Trajectory_group group = new Trajectory_group();
            Assert.True(Drop(group, "200:1,0,0,1,1,1|2,0,0,1,1,1", "200:1,1,0,1,1,1|2,1,0,1,1,1", "200:1,2,0,1,1,1|2,2,0,1,1,1"));
            // Refused in turn: two steps against three, speed 100 against 200, and "5x" in a
            // middle line.
            string[][] refused =
            {
                new[] { "200:3,0,0,1,1,1", "200:3,1,0,1,1,1" },
                new[] { "100:3,0,0,1,1,1", "100:3,1,0,1,1,1", "100:3,2,0,1,1,1" },
                new[] { "200:3,0,5,1,1,1", "200:5x,0,5,1,1,1", "200:3,2,5,1,1,1" },
            };
            foreach (string[] lines in refused)
            {
                Assert.False(Drop(group, lines));
                Assert.Equal(2, group.Trajectories.Count);
                Assert.All(group.Trajectories, t => Assert.Equal(3, t.Tmotion_Datas.Count));
                Assert.Equal(200, group.Trajectory_speed);
            }
        }

        [Fact]
        public void Save_WritesOneLineAStepWithTheSetsSpeedAndEveryField()
        {
            Trajectory_group group = new Trajectory_group();
            Assert.Equal("", group.ToStringBuilder().ToString());

            Assert.True(Drop(group, "100:1,2,3,4,5,6|7,7,7,7,7,7,red,", "100:1,2,4,4,5,6|7,7,8,7,7,7,red,"));
            Assert.True(Drop(group, "100:0,0,0,1,1,1,blue,A", "100:0,0,1,1,1,1,blue,A"));

            // Each step line puts the aircraft in drop order after the speed and keeps the empty
            // trailing field after "red,".
            string expected = "100:1,2,3,4,5,6|7,7,7,7,7,7,red,|0,0,0,1,1,1,blue,A" + Environment.NewLine
                + "100:1,2,4,4,5,6|7,7,8,7,7,7,red,|0,0,1,1,1,1,blue,A" + Environment.NewLine;
            Assert.Equal(expected, group.ToStringBuilder().ToString());
        }
    }
}
