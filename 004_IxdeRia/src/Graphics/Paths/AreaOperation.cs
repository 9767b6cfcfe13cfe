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

        /// <summary>
        /// Inside the result when in either.
        /// </summary>
        public override bool NewClassification(bool inLeft, bool inRight)
        {
            return inLeft || inRight;
        }
    }

    public class SubOp : BaseOperation
    {
        public SubOp()
        {
        }

        /// <summary>
        /// Inside the result when in the left and not the right.
        /// </summary>
        public override bool NewClassification(bool inLeft, bool inRight)
        {
            return inLeft && !inRight;
        }
    }

    public class IntOp :BaseOperation
    {
        public IntOp() 
        {
        }

        /// <summary>
        /// Inside the result when in both.
        /// </summary>
        public override bool NewClassification(bool inLeft, bool inRight)
        {
            return inLeft && inRight;
        }
    }

    public class XorOp :BaseOperation
    {
        public XorOp() 
        {
        }

        /// <summary>
        /// Inside the result when in exactly one.
        /// </summary>
        public override bool NewClassification(bool inLeft, bool inRight)
        {
            return inLeft != inRight;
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

        /// <summary>
        /// Each edge adds its direction to the count: entering where the count leaves zero,
        /// exiting where it comes back.
        /// </summary>
        public override int Classify(CurveSegmentEdge e)
        {
            int newCount = count;
            int type = newCount == 0 ? ETAG_ENTER : ETAG_IGNORE;
            newCount += e.Curve.Direction;
            count = newCount;
            return newCount == 0 ? ETAG_EXIT : type;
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

        /// <summary>
        /// Every edge flips inside and outside.
        /// </summary>
        public override int Classify(CurveSegmentEdge e)
        {
            inside = !inside;
            return inside ? ETAG_ENTER : ETAG_EXIT;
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

        /// <summary>
        /// An edge of the left or right area flips that side; it enters or exits the result when
        /// that changes NewClassification, and is ignored otherwise.
        /// </summary>
        public override int Classify(CurveSegmentEdge e)
        {
            if (e.CurveTag == CTAG_LEFT)
            {
                inLeft = !inLeft;
            }
            else
            {
                inRight = !inRight;
            }
            bool newClass = NewClassification(inLeft, inRight);
            if (inResult == newClass)
            {
                return ETAG_IGNORE;
            }
            inResult = newClass;
            return newClass ? ETAG_ENTER : ETAG_EXIT;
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
        /// The outline of the area this operation makes of the two outlines, as closed chains of
        /// curves each opened by a move.
        /// </summary>
        public List<CurveSegment> Calculate(List<CurveSegment> left, List<CurveSegment> right)
        {
            List<CurveSegmentEdge> edges = new List<CurveSegmentEdge>();
            AddEdges(edges, left, CTAG_LEFT);
            AddEdges(edges, right, CTAG_RIGHT);
            return PruneEdges(edges);
        }

        /// <summary>
        /// Sweeps down the rows where the order of the edges across stays the same, keeps the
        /// edges that enter or exit the result there and links them into chains.
        /// </summary>
        private List<CurveSegment> PruneEdges(List<CurveSegmentEdge> edges)
        {
            int numedges = edges.Count;
            if (numedges < 2)
            {
                return new List<CurveSegment>();
            }
            CurveSegmentEdge[] edgelist = edges.OrderBy(e => e.Curve.getYTop()).ThenBy(e => e.Curve.getXTop()).ToArray();
            CurveSegmentEdge edge;
            int left = 0;
            int right = 0;
            int cur;
            int next;
            double[] yrange = new double[2];
            List<NodeConnection> subcurves = new List<NodeConnection>();
            List<Node> chains = new List<Node>();
            List<NodeConnection> links = new List<NodeConnection>();
            // The active edges are those from left up to right.
            while (left < numedges)
            {
                double y = yrange[0];
                // Drop the active edges that end above the row.
                for (cur = next = right - 1; cur >= left; cur--)
                {
                    edge = edgelist[cur];
                    if (edge.Curve.getYBot() > y)
                    {
                        if (next > cur)
                        {
                            edgelist[next] = edge;
                        }
                        next--;
                    }
                }
                left = next + 1;
                if (left >= right)
                {
                    if (right >= numedges)
                    {
                        break;
                    }
                    y = edgelist[right].Curve.getYTop();
                    if (y > yrange[0])
                    {
                        FinalizeSubCurves(subcurves, chains);
                    }
                    yrange[0] = y;
                }
                // Take in the edges that start on the row.
                while (right < numedges)
                {
                    edge = edgelist[right];
                    if (edge.Curve.getYTop() > y)
                    {
                        break;
                    }
                    right++;
                }
                yrange[1] = edgelist[left].Curve.getYBot();
                if (right < numedges)
                {
                    y = edgelist[right].Curve.getYTop();
                    if (yrange[1] > y)
                    {
                        yrange[1] = y;
                    }
                }
                // Sort the active edges from left to right, lowering yrange[1] to the row where
                // that order stops holding; edges that run together share an equivalence.
                int nexteq = 1;
                for (cur = left; cur < right; cur++)
                {
                    edge = edgelist[cur];
                    edge.setEquivalence(0);
                    for (next = cur; next > left; next--)
                    {
                        CurveSegmentEdge prevedge = edgelist[next - 1];
                        int ordering = edge.CompareTo(prevedge, yrange);
                        if (yrange[1] <= yrange[0])
                        {
                            throw new InvalidOperationException("backstepping to " + yrange[1] + " from " + yrange[0]);
                        }
                        if (ordering >= 0)
                        {
                            if (ordering == 0)
                            {
                                int eq = prevedge.Equivalence;
                                if (eq == 0)
                                {
                                    eq = nexteq++;
                                    prevedge.setEquivalence(eq);
                                }
                                edge.setEquivalence(eq);
                            }
                            break;
                        }
                        edgelist[next] = prevedge;
                    }
                    edgelist[next] = edge;
                }
                // Classify the edges across the rows and keep those that enter or exit.
                NewRow();
                double ystart = yrange[0];
                double yend = yrange[1];
                for (cur = left; cur < right; cur++)
                {
                    edge = edgelist[cur];
                    int etag;
                    int eq = edge.Equivalence;
                    if (eq != 0)
                    {
                        // Of edges that run together, one at most is kept: preferably one that
                        // was already kept above, else the one reaching furthest down.
                        int origstate = State;
                        etag = origstate == RSTAG_INSIDE ? ETAG_EXIT : ETAG_ENTER;
                        CurveSegmentEdge activematch = null;
                        CurveSegmentEdge longestmatch = edge;
                        double furthesty = yend;
                        do
                        {
                            Classify(edge);
                            if (activematch == null && edge.IsActiveFor(ystart, etag))
                            {
                                activematch = edge;
                            }
                            y = edge.Curve.getYBot();
                            if (y > furthesty)
                            {
                                longestmatch = edge;
                                furthesty = y;
                            }
                        } while (++cur < right && (edge = edgelist[cur]).Equivalence == eq);
                        --cur;
                        if (State == origstate)
                        {
                            etag = ETAG_IGNORE;
                        }
                        else
                        {
                            edge = activematch ?? longestmatch;
                        }
                    }
                    else
                    {
                        etag = Classify(edge);
                    }
                    if (etag != ETAG_IGNORE)
                    {
                        edge.@record(yend, etag);
                        links.Add(new NodeConnection(edge.Curve, ystart, yend, etag));
                    }
                }
                ResolveConnections(subcurves, chains, links);
                links.Clear();
                yrange[0] = yend;
            }
            FinalizeSubCurves(subcurves, chains);
            List<CurveSegment> ret = new List<CurveSegment>();
            foreach (NodeConnection first in subcurves)
            {
                NodeConnection link = first;
                ret.Add(link.GetMoveto());
                NodeConnection nextlink = link;
                while ((nextlink = nextlink.Next) != null)
                {
                    if (!link.Absorb(nextlink))
                    {
                        ret.Add(link.GetSubCurve());
                        link = nextlink;
                    }
                }
                ret.Add(link.GetSubCurve());
            }
            return ret;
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
                // Moves bound nothing.
                if (curveSegment.getOrder() == 0)
                {
                    continue;
                }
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
        /// Closes off the chains open at the end of a band of rows: the ends are joined in pairs
        /// from left to right, and each chain that closes goes into subcurves. chains is emptied.
        /// </summary>
        public static void FinalizeSubCurves(List<NodeConnection> subcurves, List<Node> chains)
        {
            int numchains = chains.Count;
            if (numchains == 0)
            {
                return;
            }
            if ((numchains & 1) != 0)
            {
                throw new InvalidOperationException("odd number of chains");
            }
            for (int i = 1; i < numchains; i += 2)
            {
                NodeConnection subcurve = chains[i - 1].LinkTo(chains[i]);
                if (subcurve != null)
                {
                    subcurves.Add(subcurve);
                }
            }
            chains.Clear();
        }

        /// <summary>
        /// Carries the open chains down across one band of rows. The chain ends and the band's
        /// connections are both ordered left to right; walking them together, a connection either
        /// continues the chain end it meets, or two neighbouring connections start a new chain,
        /// or two neighbouring chain ends are joined. The chain ends left open go back into
        /// chains; the chains that close go into subcurves.
        /// </summary>
        public static void ResolveConnections(List<NodeConnection> subcurves, List<Node> chains, List<NodeConnection> links)
        {
            int numlinks = links.Count;
            NodeConnection[] linklist;
            if (numlinks == 0)
            {
                linklist = EmptyLinkList;
            }
            else
            {
                if ((numlinks & 1) != 0)
                {
                    throw new InvalidOperationException("odd number of connections");
                }
                // Two null slots past the end stand for "no more".
                linklist = new NodeConnection[numlinks + 2];
                links.CopyTo(linklist);
            }
            int numchains = chains.Count;
            Node[] endlist;
            if (numchains == 0)
            {
                endlist = EmptyChainList;
            }
            else
            {
                if ((numchains & 1) != 0)
                {
                    throw new InvalidOperationException("odd number of chains");
                }
                endlist = new Node[numchains + 2];
                chains.CopyTo(endlist);
            }
            int curchain = 0;
            int curlink = 0;
            chains.Clear();
            Node chain = endlist[0];
            Node nextchain = endlist[1];
            NodeConnection link = linklist[0];
            NodeConnection nextlink = linklist[1];
            while (chain != null || link != null)
            {
                bool connectchains = link == null;
                bool connectlinks = chain == null;
                if (!connectchains && !connectlinks)
                {
                    connectchains = (curchain & 1) == 0 && chain.X == nextchain.X;
                    connectlinks = (curlink & 1) == 0 && link.X == nextlink.X;
                    if (!connectchains && !connectlinks)
                    {
                        double cx = chain.X;
                        double lx = link.X;
                        connectchains = nextchain != null && cx < lx && Obstructs(nextchain.X, lx, curchain);
                        connectlinks = nextlink != null && lx < cx && Obstructs(nextlink.X, cx, curlink);
                    }
                }
                if (connectchains)
                {
                    NodeConnection subcurve = chain.LinkTo(nextchain);
                    if (subcurve != null)
                    {
                        subcurves.Add(subcurve);
                    }
                    curchain += 2;
                    chain = endlist[curchain];
                    nextchain = endlist[curchain + 1];
                }
                if (connectlinks)
                {
                    Node openend = new Node(link, null);
                    Node closeend = new Node(nextlink, openend);
                    openend.OtherEnd = closeend;
                    chains.Add(openend);
                    chains.Add(closeend);
                    curlink += 2;
                    link = linklist[curlink];
                    nextlink = linklist[curlink + 1];
                }
                if (!connectchains && !connectlinks)
                {
                    chain.AddConnection(link);
                    chains.Add(chain);
                    curchain++;
                    chain = nextchain;
                    nextchain = endlist[curchain + 1];
                    curlink++;
                    link = nextlink;
                    nextlink = linklist[curlink + 1];
                }
            }
        }

        /// <summary>
        /// Whether v1 lies left of v2, counting a tie as left on even steps only.
        /// </summary>
        private static bool Obstructs(double v1, double v2, int phase)
        {
            return (phase & 1) == 0 ? v1 <= v2 : v1 < v2;
        }
    }
}
