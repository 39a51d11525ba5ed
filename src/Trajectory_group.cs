/*
 * Merges trajectory files column by column into one set of aircraft that share a speed and an
 * action count, and writes the set back in the same text format. Each line reads
 * "speed:record|record|...". The line index is the action step, and each record is one aircraft's
 * Motion_data. Tgroup_Add checks the line count and speed, then appends the file's aircraft.
 * ToStringBuilder rebuilds one line per step across all aircraft.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Trajectory_merge
{
    public class Trajectory_group
    {
        public List<Trajectory> Trajectories { get; set; } = new List<Trajectory>();

 
        public Trajectory_group()
        {

        }

        /// <summary>
        /// 航路速度
        /// </summary>
        public int Trajectory_speed { get; set; }

        /// <summary>
        /// 添加单个航路的多动作
        /// </summary>
        /// <param name="actiondata"></param>
        public bool Tgroup_Add(string[] actiondata)
        {
            if (Trajectories.Count != 0)
            {
                // Each file must have as many lines as the group has actions, counted on the first
                // aircraft.
                if (actiondata.Length != Trajectories[0].Tmotion_Datas.Count)
                {
                    return false;
                }
            }
            int trajectoryspeed;
            int startCount = Trajectories.Count;
            try
            {
               // The speed comes from the first line only; the speed prefixes on later lines are
               // skipped.
               trajectoryspeed= int.Parse(actiondata[0].Split(':')[0]);
                if(trajectoryspeed==0 || (Trajectory_speed != 0 && trajectoryspeed != Trajectory_speed))
                {
                    return false;
                }
                else
                {
                    //创建Trajectory 和ID
                    foreach (string item in actiondata[0].Split(':')[1].Split('|'))
                    {
                        // IDs continue the group's numbering. With three aircraft present, a file
                        // with two records per line adds IDs 4 and 5.
                        Trajectories.Add(new Trajectory
                        {
                            
                            ID = Trajectories.Count + 1
                        });
                    }

        

                    foreach (string actionitem in actiondata)
                    {
                        string[] tempstr = actionitem.Split(':')[1].Split('|');
                        for(int i = startCount; i < Trajectories.Count; i++)
                        {
                            // A later line with fewer records than the first throws here, and the
                            // catch rolls it back. Extra records are ignored.
                            Trajectories[i].Tmotion_Datas.Add(new Motion_data(tempstr[i - startCount]));
                        }
                    }
                    Trajectory_speed = trajectoryspeed;
                }

            }
            catch
            {
                // A parse failure removes the aircraft this file appended, so the set stays as it was.
                Trajectories.RemoveRange(startCount, Trajectories.Count - startCount);
                return false;
            }
       

            return true;
        }
        public StringBuilder ToStringBuilder()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (Trajectories.Count == 0)
                return stringBuilder;

            //一组动作
            for(int i=0;i< Trajectories[0].Tmotion_Datas.Count; i++)
            {
                //每个Trajectory
                string tempstr = $"{Trajectory_speed}:";
                foreach (var Trajectory in Trajectories)
                {
                    tempstr += Trajectory.Tmotion_Datas[i].ToString() + "|";
                }
                // Removes the trailing bar, so two aircraft at speed 5 give "5:rec1|rec2".
                tempstr = tempstr.Remove(tempstr.Length - 1, 1);
                stringBuilder.AppendLine(tempstr);

            }

            return stringBuilder;
        }
    }
}
