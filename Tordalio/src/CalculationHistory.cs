/*
 * Keeps recently used input/output pairs in a singly linked list, ordered from most to least
 * recently used. FindResult searches by Equals and moves a hit to the front. AddResult uses that
 * move to update an existing entry in place, or it prepends a new one and drops the tail once
 * Count exceeds the limit.
 */
namespace Tordalio
{
    public class CalculationHistory<INPUTTYPE, OUTPUTTYPE>
    {
        private class Result<INPUT, OUTPUT>
        {
            public INPUT Input { get; set; }
            public OUTPUT Output { get; set; }

            public Result<INPUT, OUTPUT> Next { get; set; }
        }

        private Result<INPUTTYPE, OUTPUTTYPE> First { get; set; }

        public int Count { get; set; }

        int MAX_COUNT = 100;

        /// <summary>
        /// A maxCount outside 10..100000 is ignored and the limit stays 100, so a maxCount of 5
        /// gives 100.
        /// </summary>
        public CalculationHistory(int maxCount = 100)
        {
            if (maxCount >= 10 && maxCount <= 100000)
            {
                this.MAX_COUNT = maxCount;
            }
        }

        /// <summary>
        /// Returns default(OUTPUTTYPE) on a miss, which cannot be told apart from a stored default
        /// output.
        /// </summary>
        public OUTPUTTYPE FindResult(INPUTTYPE input)
        {
            OUTPUTTYPE res = default(OUTPUTTYPE);

            if (First != null)
            {
                if (First.Input.Equals(input))
                {
                    res = First.Output;
                }
                else
                {
                    for (Result<INPUTTYPE, OUTPUTTYPE> p = First; p.Next != null; p = p.Next)
                    {
                        if (p.Next.Input.Equals(input))
                        {
                            res = p.Next.Output;
                            var n = p.Next;
                            p.Next = p.Next.Next;

                            n.Next = First;
                            First = n;
                            break;
                        }
                    }
                }
            }

            return res;
        }

        public void AddResult(INPUTTYPE input, OUTPUTTYPE output)
        {
            FindResult(input);
            if (First != null && First.Input.Equals(input))
            {
                First.Output = output;
                return;
            }
            else
            {
                var result = new Result<INPUTTYPE, OUTPUTTYPE> { Input = input, Output = output };
                result.Next = First;
                First = result;

                // Walks from the new head to the node before the last and unlinks the last one, so
                // Count returns to the limit. With 10 allowed, the 11th distinct add evicts the
                // oldest entry.
                if (++Count > MAX_COUNT)
                {
                    for (var p = result; p.Next != null; p = p.Next)
                    {
                        if (p.Next.Next == null)
                        {
                            p.Next = null;
                            break;
                        }
                    }

                    --Count;
                }
            }
        }
    }
}
