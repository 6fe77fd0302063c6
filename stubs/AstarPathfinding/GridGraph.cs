// Stand-in for the A* Pathfinding Project's grid graph: Int3, nodes, GridGraph with Scan and nearest-node lookup.
using System;
using UnityEngine;

namespace Pathfinding
{
    public struct Int3 : IEquatable<Int3>
    {
        public const float FloatPrecision = 1000f;
        public const float PrecisionFactor = 0.001f;
        public int x, y, z;

        public Int3(int x, int y, int z) { this.x = x; this.y = y; this.z = z; }

        public static explicit operator Vector3(Int3 i) => new Vector3(i.x * PrecisionFactor, i.y * PrecisionFactor, i.z * PrecisionFactor);
        public static explicit operator Int3(Vector3 v)
            => new Int3((int)Math.Round(v.x * FloatPrecision), (int)Math.Round(v.y * FloatPrecision), (int)Math.Round(v.z * FloatPrecision));
        public static bool operator ==(Int3 a, Int3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Int3 a, Int3 b) => !(a == b);
        public bool Equals(Int3 o) => this == o;
        public override bool Equals(object o) => o is Int3 i && this == i;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"( {x}, {y}, {z})";
    }

    public abstract class GraphNode
    {
        public Int3 position;
        public bool Walkable { get; set; } = true;
    }

    public class GridNode : GraphNode
    {
        internal GridNode(int x, int z, int width) { XCoordinateInGrid = x; ZCoordinateInGrid = z; NodeInGridIndex = z * width + x; }
        public int XCoordinateInGrid { get; }
        public int ZCoordinateInGrid { get; }
        public int NodeInGridIndex { get; }
    }

    public struct NNInfo
    {
        public NNInfo(GraphNode node, Vector3 position) { this.node = node; this.position = position; }
        public readonly GraphNode node;
        public readonly Vector3 position;
    }

    // The obstacle test of a scan: a node is unwalkable where a non-trigger collider on `mask` overlaps the column
    // of `height` above it, `diameter` node sizes wide.
    [Serializable]
    public class GraphCollision
    {
        public bool collisionCheck = true;
        public float diameter = 1f;
        public float height = 2f;
        public LayerMask mask;
    }

    public abstract class NavGraph
    {
        public abstract void Scan();
        public abstract NNInfo GetNearest(Vector3 position);
    }

    [Serializable]
    public class GridGraph : NavGraph
    {
        public int width = 10, depth = 10;
        public float nodeSize = 1f;
        public Vector3 center;
        public Vector3 rotation;
        public int erodeIterations;
        public GraphCollision collision = new GraphCollision();
        [NonSerialized] public GridNode[] nodes;

        public int Width { get => width; set => width = value; }
        public int Depth { get => depth; set => depth = value; }

        // New dimensions take effect at the next Scan.
        public void SetDimensions(int width, int depth, float nodeSize)
        {
            this.width = width;
            this.depth = depth;
            this.nodeSize = nodeSize;
        }

        internal bool Ready => nodes != null && nodes.Length == width * depth && nodes.Length > 0;

        internal Vector3 ToWorld(float gx, float gz) => center + Quaternion.Euler(rotation) * new Vector3((gx - width * 0.5f) * nodeSize, 0f, (gz - depth * 0.5f) * nodeSize);
        Vector3 ToGrid(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(Quaternion.Euler(rotation)) * (p - center);
            return new Vector3(local.x / nodeSize + width * 0.5f, 0f, local.z / nodeSize + depth * 0.5f);
        }

        internal GridNode At(int x, int z) => x >= 0 && z >= 0 && x < width && z < depth ? nodes[z * width + x] : null;

        public override void Scan()
        {
            nodes = new GridNode[Math.Max(0, width * depth)];
            for (int z = 0; z < depth; z++)
                for (int x = 0; x < width; x++)
                {
                    var node = new GridNode(x, z, width) { position = (Int3)ToWorld(x + 0.5f, z + 0.5f) };
                    node.Walkable = !Blocked((Vector3)node.position);
                    nodes[node.NodeInGridIndex] = node;
                }
            // Erosion: each pass makes walkable nodes beside an unwalkable one unwalkable too.
            for (int pass = 0; pass < erodeIterations; pass++)
            {
                var erode = new bool[nodes.Length];
                foreach (GridNode n in nodes)
                {
                    if (!n.Walkable) continue;
                    int x = n.XCoordinateInGrid, z = n.ZCoordinateInGrid;
                    foreach (GridNode m in new[] { At(x + 1, z), At(x - 1, z), At(x, z + 1), At(x, z - 1) })
                        if (m != null && !m.Walkable) erode[n.NodeInGridIndex] = true;
                }
                for (int i = 0; i < nodes.Length; i++) if (erode[i]) nodes[i].Walkable = false;
            }
        }

        bool Blocked(Vector3 p)
        {
            if (!collision.collisionCheck || collision.mask == 0) return false;
            float half = collision.diameter * nodeSize * 0.5f;
            var ext = new Vector3(half, collision.height * 0.5f, half);
            return Physics.OverlapBox(p + Vector3.up * (collision.height * 0.5f), ext, Quaternion.Euler(rotation), collision.mask, QueryTriggerInteraction.Ignore).Length > 0;
        }

        // The walkable node nearest to the position, and the closest point to it on that node's cell.
        public override NNInfo GetNearest(Vector3 position)
        {
            if (!Ready) return default;
            Vector3 g = ToGrid(position);
            int cx = Math.Min(width - 1, Math.Max(0, (int)Math.Floor(g.x))), cz = Math.Min(depth - 1, Math.Max(0, (int)Math.Floor(g.z)));
            GridNode best = At(cx, cz);
            if (!best.Walkable)
            {
                best = null;
                float bestSqr = float.PositiveInfinity;
                foreach (GridNode n in nodes)
                {
                    if (!n.Walkable) continue;
                    float dx = n.XCoordinateInGrid + 0.5f - g.x, dz = n.ZCoordinateInGrid + 0.5f - g.z, sqr = dx * dx + dz * dz;
                    if (sqr < bestSqr) { bestSqr = sqr; best = n; }
                }
                if (best == null) return default;
            }
            float px = Math.Min(best.XCoordinateInGrid + 1f, Math.Max(best.XCoordinateInGrid, g.x));
            float pz = Math.Min(best.ZCoordinateInGrid + 1f, Math.Max(best.ZCoordinateInGrid, g.z));
            return new NNInfo(best, ToWorld(px, pz));
        }
    }
}
