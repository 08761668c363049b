/*
 * Tests whether the value of an integer expression is one of a fixed list of integers. Evaluate
 * computes Right against the picture and reports whether it was found through ToInt, while
 * Validate checks only Right.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;


namespace GalreVel
{
    public class ValueList: ExpressionValue
    {
        // [ 3,5,8,10]
        // 3,5,8,10 in X
        public ExpressionValue Right { get; set; } 
        public List<int> Values { get; set; } = new List<int>();
        public ValueList(List<int> values)
        {
            // InsertRange copies the elements, so later changes to the caller's list do not change
            // Values.
            Values.InsertRange(0, values);
 
       }
        public override int Evaluate(DynamicPicture pic)
        {
            int v = Right.Evaluate(pic);
            // FindIndex returns -1 when nothing matches. For example, with Values 3,5,8,10 and v =
            // 8 it returns 2, which counts as found.
            int result = Values.FindIndex(0, x => {
                return x == v;
            });
            return ToInt(result >= 0);
        }
        
        public override bool Validate()
        {
            return Right.Validate();
        }

        internal override void Dump()
        {
            StringBuilder s = new StringBuilder();
            if (Right != null)
            {
                Right.Dump();
            }

            foreach (var item in Values)
            {
                if (s.Length > 0)
                {
                    s.Append(",");
                }
                s.Append(item.ToString());
            }
            s.Append("]");
        }
    }
}
