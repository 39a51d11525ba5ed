/*
 * Holds one aircraft's motion records in action order, with its one-based ID within the group.
 */
using System.Collections.Generic;

namespace Trajectory_merge
{
    public class Trajectory
    {
        public List<Motion_data> Tmotion_Datas { get; set; } = new List<Motion_data>();
        public Trajectory()
        {

        }
        public int ID { get; set; }
    }
}
