using System;
using System.Collections.Generic;
using System.Linq;

namespace IxdeRia.Graphics.Paths
{
    public class AddOp :BaseOperation
    {
        public AddOp()
        {
        }
    }

    public class SubOp : BaseOperation
    {
        public SubOp()
        {
        }
    }

    public class IntOp :BaseOperation
    {
        public IntOp() 
        {
        }
    }

    public class XorOp :BaseOperation
    {
        public XorOp() 
        {
        }
    }
    /// <summary>
    /// Nonzero rule: outside only when count is exactly zero.
    /// </summary>
    public class NZWindOp : AreaOperation
    {
        private int count;

        public override int State
        {
            get
            {
                return (count == 0) ? RSTAG_OUTSIDE : RSTAG_INSIDE;
            }
        }

        public NZWindOp()
        {
        }
        public override void NewRow()
        {
            count = 0;
        }
    }
    /// <summary>
    /// Even-odd rule: the flag restarts at outside on every row.
    /// </summary>
    public class EOWindOp : AreaOperation
    {
        private bool inside;

        public override int State
        {
            get
            {
                return (inside) ? RSTAG_INSIDE : RSTAG_OUTSIDE;
            }
        }

        public EOWindOp()
        {
        }

        public override void NewRow()
        {
            inside = false;
        }
    }
    /// <summary>
    /// State follows inResult alone; NewRow clears all three flags.
    /// </summary>
    public abstract class BaseOperation: AreaOperation
    {
        private bool inLeft;
        private bool inResult;
        private bool inRight;

        public abstract bool NewClassification(bool inLeft, bool inRight); 

        public override int State
        {
            get { return (inResult) ? RSTAG_INSIDE : RSTAG_OUTSIDE; }
        }

        protected BaseOperation()
        {
        }
        public override void NewRow()
        {
            inLeft = inRight = inResult = false;
        }
    }
    public abstract class AreaOperation
    {
        /// <summary>
        /// Enter and exit are +1 and -1 so they cancel when summed, as Node.AddConnection does;
        /// ignored edges add 0.
        /// </summary>
        public static readonly int CTAG_LEFT = 0;
        public static readonly int CTAG_RIGHT = 1;
        public static readonly int ETAG_IGNORE = 0;
        public static readonly int ETAG_ENTER = 1;
        public static readonly int ETAG_EXIT = -1;
        public static readonly int RSTAG_INSIDE = 1;
        public static readonly int RSTAG_OUTSIDE = -1;

        /// <summary>
        /// Two-element arrays whose entries are null; adding one appends two null slots.
        /// </summary>
        private static readonly NodeConnection[] EmptyLinkList = new NodeConnection[2];
        private static readonly Node[] EmptyChainList = new Node[2];

        public abstract int State { get; }

        public abstract void NewRow();

        public abstract int Classify(CurveSegmentEdge e);

        protected AreaOperation()
        {
        }

        /// <summary>
        /// Left curves: decreasing edges get ETAG_EXIT and the rest ETAG_IGNORE. Right curves:
        /// decreasing edges get ETAG_IGNORE and the rest ETAG_ENTER.
        /// </summary>
        private static void AddEdges(List<CurveSegmentEdge> edges, List<CurveSegment> curves, int curvetag)
        {
            int enterTag, exitTag;
            if (curvetag == CTAG_LEFT)
            {
                exitTag = ETAG_IGNORE;
                enterTag = ETAG_EXIT;
            }
            else
            {
                exitTag = ETAG_ENTER;
                enterTag = ETAG_IGNORE;
            }
            foreach (CurveSegment curveSegment in curves)
            {
                if (curveSegment.Direction == CurveSegment.DECREASING)
                {
                    edges.Add(new CurveSegmentEdge(curveSegment, curvetag, enterTag));
                }
                else
                {
                    edges.Add(new CurveSegmentEdge(curveSegment, curvetag, exitTag));
                }
            }
        }

        /// <summary>
        /// Builds chain nodes from tagged connections in input order. With no connections it still
        /// appends two null entries to chains.
        /// </summary>
        public static void FinalizeSubCurves(List<NodeConnection> subcurves, List<Node> chains)
        {
            int numsubcurves = subcurves.Count;
            if (numsubcurves == 0)
            {
                Node[] EmptyChainsList = EmptyChainList;
                chains.AddRange(EmptyChainsList);
                return;
            }

            NodeConnection[] edges = subcurves.ToArray();

            // At most one node per connection, so twice the count always has room.
            Node[] summaryLinks = new Node[numsubcurves * 2];
            int activelinks = 0;
            Node prevcurve = null;
            for (int i = 0; i < numsubcurves; i++)
            {
                NodeConnection curEdge = edges[i];
                int etag = curEdge.Etag;
                // Ignored connections make no node and do not become prevcurve.
                if (etag == ETAG_IGNORE)
                {
                    continue;
                }

                Node node = new Node(curEdge, prevcurve);
                NodeConnection nextunmatched = node.NextUnmatched;
                if (etag == ETAG_EXIT)
                {
                    // An exit pairs with the node built just before it, which is null for the
                    // first.
                    node.OtherEnd = prevcurve;
                }
                else if (etag != ETAG_ENTER)
                {
                    // A tag other than enter, exit or ignore throws after its node is built but
                    // before it becomes prevcurve.
                    throw new ArgumentException("edge tag not either enter or exit!");
                }
                prevcurve = node;
                if (nextunmatched == null)
                {
                    // Only nodes with no pending continuation go into chains.
                    summaryLinks[activelinks++] = node;
                }
                while (nextunmatched != null)
                {
                    nextunmatched.Record();
                    nextunmatched = nextunmatched.NextTail;
                }
            }
            // Take keeps just the filled prefix, so unused slots never reach chains.
            chains.AddRange(summaryLinks.Take(activelinks));
        }

        /// <summary>
        /// Collects unresolved connections across all chains. With none, all three lists are left
        /// untouched. Otherwise they are appended to subcurves, two null slots go into chains (and
        /// links when given), and FinalizeSubCurves runs again over the whole subcurves list,
        /// earlier entries included.
        /// </summary>
        public static void ResolveConnections(List<NodeConnection> subcurves, List<Node> chains, List<NodeConnection> links)
        {
            List<NodeConnection> unmatchedlinks = new List<NodeConnection>();

            foreach (Node chainlink in chains)
            {
                NodeConnection nextLink = chainlink.UnmatchedContinuation;
                while (nextLink != null)
                {
                    if (nextLink.Resolved == null)
                    {
                        unmatchedlinks.Add(nextLink);
                    }
                    nextLink = nextLink.NextTail;
                }
            }
            if (unmatchedlinks.Count == 0)
            {
                return;
            }
            subcurves.AddRange(unmatchedlinks);
            chains.AddRange(EmptyChainList);
            if (links != null)
            {
                links.AddRange(EmptyLinkList);
            }
            FinalizeSubCurves(subcurves, chains);
        }
    }
}
