/*
 * Holds one motion record of a trajectory: integer x, y and z, three colour components and two
 * optional text fields. It is parsed from, and written back to, a comma-separated line.
 */
using System;

namespace Trajectory_merge
{
   public class Motion_data
    {
        public Motion_data()
        {

        }

        /// <summary>
        /// 单组数据
        /// </summary>
        public Motion_data(string data)
        {
            // Needs at least six integers. Fewer fields throw IndexOutOfRangeException and
            // non-numeric ones throw FormatException, which Tgroup_Add catches. Only exactly eight
            // fields fill the text fields, so a seven-field line is read as six. For example,
            // "1,2,3,255,0,0" gives x 1, y 2, z 3 and colour 255,0,0.
            string[] Arr = data.Split(',');
            if (Arr.Length == 8)
            {
                P_lattice_color = Arr[6];
                P_Character = Arr[7];
            }
            P_x = int.Parse(Arr[0]);
            P_y = int.Parse(Arr[1]);
            P_z = int.Parse(Arr[2]);
            P_rgb = new int[3] { int.Parse(Arr[3]), int.Parse(Arr[4]), int.Parse(Arr[5]) };
        }

        /// <summary>
        /// 单组数据
        /// </summary>
        public Motion_data(int px, int py, int pz, int[] prgb, string plc = "", string character = "")
        {
            P_x = px;
            P_y = py;
            P_z = pz;
            P_rgb = prgb;
            P_lattice_color = plc;
            P_Character = character;
        }
        public int P_x { get; set; }
        public int P_y { get; set; }
        public int P_z { get; set; }
        public int[] P_rgb { get; set; } = new int[3];
        public string P_lattice_color { get; set; } = "";
        public string P_Character { get; set; } = "";

        public override string ToString()
        {
            string characterMsg = "";
            // The two extra fields are written when either is non-empty, so each record saves as it was read.
            if (P_lattice_color != "" || P_Character != "")
                characterMsg = $",{P_lattice_color},{P_Character}";
            // Reads P_rgb at indexes 0 to 2, so the array must hold at least three items.
            return $"{P_x},{P_y},{P_z},{P_rgb[0]},{P_rgb[1]},{P_rgb[2]}{characterMsg}";

        }
    }
}
