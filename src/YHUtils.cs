/*
 * Static helpers for a Unity project, grouped by topic: scene-graph building and name lookup, 2D
 * polygon geometry, mesh data for outlines and highlight strips, HSV colour conversion, camera
 * snapshots, StreamingAssets reading, safe-area margins, layers and reskinning. Most geometry
 * methods first move points into a local frame whose origin is a line's start and whose +X axis
 * runs along that line, using CalcIncludedAngle2D and a TRS matrix. In that frame they test the
 * signs of y and the range of x, then map any result back with the forward matrix. Polygons are
 * vertex arrays in order. Cutting, vertex reduction and triangulation copy those arrays into
 * circular linked node rings so vertices can be spliced in and out. CalcPolygonArea2D relies on
 * the triangulator, and the width-based cut relies on the single-line cut and on the area
 * calculation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Every member is static and the class declares no fields, so calls share no state.
/// </summary>
public sealed class YHUtils
{
    /// <summary>
    /// Load a Prefab in folder Resources.
    /// </summary>
    /// <param name="path">Loading path.</param>
    public static GameObject Instantiate(string path)
    {
        // If the loaded asset is not a GameObject, the clone is still created but the `as` cast
        // returns null. If nothing loads at path, Unity's Instantiate throws for the null
        // original.
        return UnityEngine.Object.Instantiate(Resources.Load(path)) as GameObject;
    }

    /// <summary>
    /// Load a Prefab in folder Resources and add child to parent node immediately.
    /// </summary>
    /// <param name="path">Loading path.</param>
    /// <param name="parent">Parent node.</param>
    public static GameObject Instantiate(string path, Transform parent)
    {
        // With this overload the clone is placed under parent using the prefab's own local
        // position, rotation and scale.
        return UnityEngine.Object.Instantiate(Resources.Load(path), parent) as GameObject;
    }

    /// <summary>
    /// Load a Prefab in folder Resources, set its tranform and add child to parent node immediately.
    /// </summary>
    /// <param name="path">Loading path.</param>
    /// <param name="parent">Parent node.</param>
    public static GameObject Instantiate(string path, Transform parent, Vector3 localPos, Quaternion localRotation, Vector3 localScale)
    {
        // The clone is created at the scene root first. AddChild then reparents it and overwrites
        // all three local transform values.
        return AddChild(Instantiate(path), parent, localPos, localRotation, localScale);
    }

    /// <summary>
    /// Add a child to parent node and set it's tranform.
    /// </summary>
    /// <param name="child">Child node.</param>
    /// <param name="parent">Parent node.</param>
    public static GameObject AddChild(GameObject child, Transform parent, Vector3 localPos, Quaternion localRotation, Vector3 localScale)
    {
        Transform t = child.transform;
        // Setting parent keeps the world pose. The three assignments after it replace whatever
        // local values that produced. A null parent moves the object to the scene root.
        t.parent = parent;
        t.localPosition = localPos;
        t.localRotation = localRotation;
        t.localScale = localScale;
        return child;
    }

    public static GameObject AddChild(GameObject child, Transform parent)
    {
        // These defaults put the child exactly on the parent's origin, with no rotation and unit
        // scale.
        return AddChild(child, parent, Vector3.zero, Quaternion.identity, Vector3.one);
    }

    public static Transform CreateTransform(string name, Transform parent)
    {
        // The new GameObject starts at the scene root and is attached with the identity defaults.
        return AddChild(new GameObject(name), parent).transform;
    }

    public static GameObject CreateGameObject(string name, Transform parent)
    {
        return AddChild(new GameObject(name), parent);
    }

    public static GameObject CreateGameObject(string name, Transform parent, Vector3 localPos, Quaternion localRotation, Vector3 localScale)
    {
        return AddChild(new GameObject(name), parent, localPos, localRotation, localScale);
    }

    /// <summary>
    /// Searches go's whole hierarchy but never go itself. Returns null when no object has the name
    /// or when the match lacks a T component.
    /// </summary>
    public static T FindComponent<T>(GameObject go, string name) where T : Component
    {
        go = FindGameObjectByNameInAllChildren(go, name);
        if (!go)
        {
            return null;
        }
        return go.GetComponent<T>();
    }

    /// <summary>
    /// Only direct children are checked, in sibling order, and the first exact name match wins.
    /// </summary>
    public static GameObject FindGameObjectByName(GameObject parent, string name)
    {
        if (parent == null)
            return null;
        foreach (Transform child in parent.transform)
        {
            if (child.gameObject.name == name)
            {
                return child.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// The parent itself is never matched. All direct children are checked first, and only then
    /// does the search recurse into each child in turn.
    /// </summary>
    public static GameObject FindGameObjectByNameInAllChildren(GameObject parent, string name)
    {
        if (parent == null)
            return null;

        var result = FindGameObjectByName(parent, name);
        if (result != null)
            return result;

        // Each subtree is searched fully before the next sibling's subtree. So a great-grandchild
        // under the first child wins over a grandchild under the second child.
        foreach (Transform child in parent.transform)
        {
            result = FindGameObjectByNameInAllChildren(child.gameObject, name);
            if (result != null)
                return result;
        }

        return null;
    }

    /// <summary>
    /// 计算点到直线的投影。存储投影到retpoint，返回是否投影有效。
    /// </summary>
    /// <param name="point"></param>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <param name="retPoint"></param>
    /// <returns></returns>
    public static bool ClosestPointOnLine2D(Vector2 point, Vector2 start, Vector2 end, out Vector2 retPoint, out float d)
    {
        // The frame's origin is start and its +X axis points from start to end. Inverting it maps
        // world points into that frame, where end lands at (segment length, 0).
        Matrix4x4 lineToWorld = Matrix4x4.TRS(start, Quaternion.Euler(0f, 0f, CalcIncludedAngle2D(Vector2.right, end - start)), Vector3.one);
        Matrix4x4 localMatrix = lineToWorld.inverse;
        point = localMatrix.MultiplyPoint(point);
        end = localMatrix.MultiplyPoint(end);
        // Both end points of the segment are excluded. Example: start (0,0), end (4,0), point
        // (1,2) gives local x 1, which is inside (0,4), so the call succeeds.
        bool success = point.x > 0f && point.x < end.x;
        if (success)
        {
            // d is the signed perpendicular distance: positive on the counterclockwise (left) side
            // of start→end. In the example it is 2, and retPoint maps (1,0) back to world, giving
            // (1,0).
            d = point.y;
            retPoint = lineToWorld.MultiplyPoint(new Vector3(point.x, 0f, 0f));
            return success;
        }
        else
        {
            d = 0f;
            retPoint = Vector2.zero;
            return success;
        }
    }

    /// <summary>
    /// 计算从from到to的有向夹角，逆时针为正，顺时针为负。
    /// </summary>
    public static float CalcIncludedAngle2D(Vector2 from, Vector2 to)
    {
        // Crossing two promoted Vector2s leaves only z = from.x*to.y - from.y*to.x, which is
        // positive when to lies counterclockwise of from. Example: from (1,0), to (0,1) gives z =
        // 1, so the result is +90.
        if (Vector3.Cross(from, to).z > 0)
        {
            return Vector2.Angle(from, to);
        }
        // Vector2.Angle is unsigned in [0,180]. A zero cross product lands here, so parallel
        // vectors give 0 and opposite vectors give -180.
        return -Vector2.Angle(from, to);
    }

    /// <summary>
    /// Even-odd crossing count. j trails i and starts at the last vertex, so the closing edge is
    /// tested too. An empty array returns false.
    /// </summary>
    public static bool IsPointInPoly2D(Vector2 point, Vector2[] poly)
    {
        bool result = false;
        int length = poly.Length;
        for (int i = 0, j = length - 1; i < length; j = i++)
        {
            // The first test keeps only edges that straddle the horizontal through point, which
            // also guarantees the two y values differ, so the division is by a nonzero value. The
            // second test counts the crossing only when its x lies left of point.
            if ((poly[i].y > point.y) != (poly[j].y > point.y) && point.x > (poly[i].x + (poly[j].x - poly[i].x) * (poly[i].y - point.y) / (poly[i].y - poly[j].y)))
            {
                result = !result;
            }
        }
        return result;
    }

    /// <summary>
    /// 判断点和线段的位置关系，以向量的二维叉乘为结果反映，结果为0则共线在线段上。
    /// </summary>
    public static float IsPointOnLine2D(Vector2 p, Vector2 start, Vector2 end)
    {
        // Twice the signed area of triangle p, start, end. It is positive when p is left of
        // start→end: for start (0,0), end (1,0), p (0,1) it gives 1. Zero means p lies on the
        // infinite line through start and end; the expression does not check whether p is between
        // them.
        return (start.x - p.x) * (end.y - p.y) - (end.x - p.x) * (start.y - p.y);
    }

    /// <summary>
    /// 计算三角形的面积
    /// </summary>
    public static float CalcTriangleArea2D(Vector2 p1, Vector2 p2, Vector3 p3)
    {
        // Shoelace formula. Only x and y of p3 are read. Example: (0,0), (2,0), (0,2) gives
        // 0.5*|4| = 2.
        return Mathf.Abs(0.5f * (p1.x * p2.y + p2.x * p3.y + p3.x * p1.y - p1.x * p3.y - p2.x * p1.y - p3.x * p2.y));
    }

    /// <summary>
    /// With fewer than three points the area is 0. With more than three, the polygon is
    /// triangulated and the absolute areas of the pieces are summed.
    /// </summary>
    public static float CalcPolygonArea2D(Vector2[] points)
    {
        if (points.Length == 3)
        {
            return CalcTriangleArea2D(points[0], points[1], points[2]);
        }
        else if (points.Length > 3)
        {
            int[] triangles;
            // This resolves to the Vector2[] overload of the triangulator, which fills triangles
            // with index triples into points.
            Polygon2Triangles2D(points, out triangles);
            float area = 0f;
            for (int i = 0; i < triangles.Length; i += 3)
            {
                area += CalcTriangleArea2D(points[triangles[i]], points[triangles[i + 1]], points[triangles[i + 2]]);
            }
            return area;
        }
        return 0f;
    }

    /// <summary>
    /// 计算两条直线的交点，p1-p2为直线1，p3-p4为直线2。
    /// </summary>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    /// <param name="p3"></param>
    /// <param name="p4"></param>
    /// <returns></returns>
    public static Vector2 CalcLineIntersection2D(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
    {
        Vector2 p;
        // Infinite lines, not segments. Denominator and numerator for x come from solving both
        // line equations. Example: p1 (0,0), p2 (2,2), p3 (0,2), p4 (2,0) gives 8/8, so x = 1.
        float y = (p2.y - p1.y) * (p4.x - p3.x) - (p4.y - p3.y) * (p2.x - p1.x);
        float x = (p3.y - p1.y) * (p2.x - p1.x) * (p4.x - p3.x) + (p2.y - p1.y) * (p4.x - p3.x) * p1.x - (p4.y - p3.y) * (p2.x - p1.x) * p3.x;
        p.x = x / y;
        // This denominator is the negation of the first one. For the example the y numerator is -8
        // over -8, so the intersection is (1,1). For parallel lines both denominators are 0, and
        // float division yields infinity or NaN rather than throwing.
        y = (p2.x - p1.x) * (p4.y - p3.y) - (p4.x - p3.x) * (p2.y - p1.y);
        x = (p3.x - p1.x) * (p2.y - p1.y) * (p4.y - p3.y) + p1.y * (p2.x - p1.x) * (p4.y - p3.y) - p3.y * (p4.x - p3.x) * (p2.y - p1.y);
        p.y = x / y;
        return p;
    }

    /// <summary>
    /// 计算向量叉乘
    /// </summary>
    private static double mult(Vector2 a, Vector2 b, Vector2 c)
    {
        // Cross product of (a-c) and (b-c), computed in float and returned as double. Its sign
        // tells which side of line c→b the point a lies on.
        return (a.x - c.x) * (b.y - c.y) - (b.x - c.x) * (a.y - c.y);
    }

    /// <summary>
    /// 判断线段AB和CD是否相交。可用于判断Polygon2D的边是否相交。
    /// </summary>
    public static bool IsLineSegmentIntersect(Vector2 aa, Vector2 bb, Vector2 cc, Vector2 dd)
    {
        // The four bounding-box checks reject pairs whose extents do not overlap on x or y, before
        // any cross products are computed.
        if (Mathf.Max(aa.x, bb.x) < Mathf.Min(cc.x, dd.x))
        {
            return false;
        }
        if (Mathf.Max(aa.y, bb.y) < Mathf.Min(cc.y, dd.y))
        {
            return false;
        }
        if (Mathf.Max(cc.x, dd.x) < Mathf.Min(aa.x, bb.x))
        {
            return false;
        }
        if (Mathf.Max(cc.y, dd.y) < Mathf.Min(aa.y, bb.y))
        {
            return false;
        }
        // The product is non-negative when C and D lie on opposite sides of line AB or touch it.
        // The next test does the same for A and B against line CD.
        if (mult(cc, bb, aa) * mult(bb, dd, aa) < 0)
        {
            return false;
        }
        if (mult(aa, dd, cc) * mult(dd, bb, cc) < 0)
        {
            return false;
        }
        // Touching endpoints and collinear overlaps pass both tests with zero products, so they
        // count as intersecting.
        return true;
    }

    /// <summary>
    /// One node of the singly linked ring used by OptimizePolygon2D.
    /// </summary>
    private class Vector2Node
    {
        public Vector2 point = Vector2.zero;
        public Vector2Node next = null;
    }

    #region Optimize Polygon

    /// <summary>
    ///  优化多边形顶点，减少为其三角化计算的内存消耗。optimization为优化参数，值越大优化力度越高，优化参数应根据多边形分布的数值范围适当调整。
	///  作用：删除接近重合的顶点。
    /// </summary>
    /// <param name="inpoints"></param>
    /// <param name="optimization"></param>
    /// <returns></returns>
    public static Vector2[] OptimizePolygon2D(Vector2[] inpoints, float optimization = 1f)
    {
        // Needs at least one point, because inpoints[0] is read unconditionally. The loop links
        // every point into a ring that is then closed back to origin.
        Vector2Node head = new Vector2Node() { point = inpoints[0] };
        Vector2Node origin = head;
        for (int i = 1; i < inpoints.Length; i++)
        {
            head.next = new Vector2Node();
            head = head.next;
            head.point = inpoints[i];
        }
        // The ring is closed so that head.next.next is defined for every node, even with one or
        // two points.
        head.next = origin;

        head = origin;
        do
        {
            // The middle vertex of three consecutive ones is dropped when their triangle's area is
            // below the threshold. head then stays put, so it is tested again against its new
            // neighbour. Example with optimization 1: (0,0), (1,0), (2,0) has area 0, so (1,0) is
            // removed.
            if (Mathf.Abs(CalcTriangleArea2D(head.point, head.next.point, head.next.next.point)) < optimization)
            {
                // When the removed node is origin, the end marker has left the ring, so the walk
                // stops here instead of waiting to return to it.
                if (head.next == origin)
                {
                    head.next = head.next.next;
                    break;
                }
                else
                {
                    head.next = head.next.next;
                }
            }
            else
            {
                head = head.next;
            }
        } while (origin != head);

        List<Vector2> arrays = new List<Vector2>(8);
        // Output starts at the node where the walk stopped. After a normal exit that is the
        // original first vertex; after the break it is the node before the removed one.
        origin = head;
        do
        {
            arrays.Add(head.point);
            head = head.next;
        } while (origin != head);

        return arrays.Count > 0 ? arrays.ToArray() : null;
    }

    #endregion

    #region Bezier Curve
    /// <summary>
    /// 目前根据点的个数确定贝塞尔曲线阶数，始终经过起止点
    /// </summary>
    /// <param name="precision"></param>
    /// <param name="points"></param>
    /// <returns></returns>
    public static List<Vector2> BezierCurve(int precision, params Vector2[] points)
    {
        return BezierCurveWithArray(precision, points);
    }

    /// <summary>
    /// De Casteljau evaluation: one Bezier curve whose degree is the point count minus one. It
    /// returns precision+1 samples from t = 0 to t = 1, so the curve always starts and ends at the
    /// first and last points.
    /// </summary>
    public static List<Vector2> BezierCurveWithArray(int precision, Vector2[] points)
    {
        List<Vector2> path = new List<Vector2>();
        if (points == null || points.Length == 0)
        {
            return path;
        }
        if (points.Length == 1)
        {
            path.Add(points[0]);
            return path;
        }
        Vector2[] cur = null;
        // Precision is raised to at least 1, so at least the two end samples are produced.
        precision = Mathf.Max(precision, 1);
        float increment = 1f / precision;
        float current = 0f;
        for (int j = 0; j <= precision; j++)
        {
            current = j * increment;
            cur = points;
            // Each pass replaces the list with the lerps of neighbouring pairs at t, until two
            // points remain. Example: A, B, C at t = 0.5 gives the midpoints of AB and BC, and the
            // final lerp of those two is the curve point.
            while (cur.Length != 2)
            {
                Vector2[] tempPoint = new Vector2[cur.Length - 1];
                for (int i = 0, length = cur.Length - 1; i < length; ++i)
                {
                    tempPoint[i] = Vector2.Lerp(cur[i], cur[i + 1], current);
                }
                cur = tempPoint;
            }
            path.Add(Vector2.Lerp(cur[0], cur[1], current));
        }
        return path;
    }

    /// <summary>
    /// 贝塞尔曲线平滑多边形，range参数控制平滑范围，在0-1之间。
    /// </summary>
    public static List<Vector3> SmoothingPolygon2D(Vector3[] points, float range, int precision, bool cornerEquidistance)
    {
        // For each vertex of the closed polygon, the corner is replaced by a quadratic Bezier from
        // a point on the previous edge, through the corner as control point, to a point on the
        // next edge. The output holds points.Length*(precision+1) points, with z dropped from the
        // input and set to 0 in the output.
        range = Mathf.Clamp(range, 0f, 1f);
        range *= 0.5f; // 首尾点分两半

        precision = Mathf.Max(precision, 1);
        float increment = 1f / precision;

        float current;
        List<Vector3> resultArrays = new List<Vector3>();
        int pointsLength = points.Length;
        for (int pointsId = 0; pointsId < pointsLength; ++pointsId)
        {
            Vector2 corner = points[pointsId];
            Vector2 pre = points[(pointsId - 1 + pointsLength) % pointsLength];
            Vector2 post = points[(pointsId + 1) % pointsLength];
            // Equidistance shortens the longer arm to the shorter one. Example: corner (0,0), pre
            // (10,0), post (0,4), range 1 gives (5,0) and (0,2) after halving; both arms are then
            // cut to length 2, so pre becomes (2,0).
            if (cornerEquidistance)
            {
                // 平滑过程中使首尾点保持等距离。
                pre = Vector2.Lerp(corner, pre, range);
                post = Vector2.Lerp(corner, post, range);

                float tempMagnitude = Mathf.Min((corner - pre).magnitude, (corner - post).magnitude);

                pre = corner + (pre - corner).normalized * tempMagnitude;
                post = corner + (post - corner).normalized * tempMagnitude;
            }
            else
            {
                pre = Vector2.Lerp(corner, pre, range);
                post = Vector2.Lerp(corner, post, range);
            }

            Vector2 secondLevelPointsA, secondLevelPointsB;

            // t runs from 0 to 1 inclusive, so each corner's first and last samples are exactly
            // pre and post.
            for (int i = 0; i <= precision; ++i)
            {
                current = i * increment;
                // 贝塞尔计算
                secondLevelPointsA = Vector2.Lerp(pre, corner, current);
                secondLevelPointsB = Vector2.Lerp(corner, post, current);
                resultArrays.Add(Vector2.Lerp(secondLevelPointsA, secondLevelPointsB, current));
            }
        }

        return resultArrays;
    }

    #endregion

    /// <summary>
    /// 用直线切分多边形。
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <param name="cutLineWidth"></param>
    /// <param name="minArea"></param>
    /// <param name="points"></param>
    /// <param name="polygons"></param>
    public static bool CutPolygon2D(Vector2 start, Vector2 end, float cutLineWidth, float minArea, Vector2[] points, out List<PolygonPointSet> polygons) {
        // normal is perpendicular to the cut direction (rotated counterclockwise) with length half
        // the width. Offsetting the line both ways gives two parallel cut lines that are
        // cutLineWidth apart.
        Vector2 normal = ((end - start).normalized * cutLineWidth * 0.5f);
        normal = new Vector2(-normal.y, normal.x);
        Vector2 start1 = start + normal;
        Vector2 end1 = end + normal;
        Vector2 start2 = start - normal;
        Vector2 end2 = end - normal;
        polygons = new List<PolygonPointSet>();
        List<PolygonPointSet> result1, result2;
        // The && means the second cut runs only when the first succeeds. The method returns true
        // whenever both cuts succeed, even if every piece is later filtered out.
        if (CutPolygon2D(start1, end1, points, out result1) && CutPolygon2D(start2, end2, points, out result2)) {
            for (int i = 0; i < result1.Count; i++) {
                // From the counterclockwise-offset line only pieces on its positive side are kept,
                // and from the other line only pieces on its negative side. This leaves a gap of
                // cutLineWidth between them. Pieces whose area is not above minArea are discarded.
                if (result1[i].Side == 1) {
                    if (CalcPolygonArea2D(result1[i].Points.ToArray()) > minArea) {
                        polygons.Add(result1[i]);
                    }
                }
            }
            for (int i = 0; i < result2.Count; i++) {
                if (result2[i].Side == -1) {
                    if (CalcPolygonArea2D(result2[i].Points.ToArray()) > minArea) {
                        polygons.Add(result2[i]);
                    }
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// One piece produced by a cut: its vertices in world space, in ring order.
    /// </summary>
    public class PolygonPointSet {
        public List<Vector2> Points;
        /// <summary>
        /// Side is taken from the first vertex of the piece whose y in the cut line's local frame
        /// is nonzero. Vertices lying on the line do not decide it.
        /// </summary>
        public int Side;//1在切割线上方，-1在切割线下方，0未能确定
    }

    /// <summary>
    /// Ring node for cutting: pos in world space, invPos in the cut line's local frame. Cut points
    /// are inserted into the ring between original vertices.
    /// </summary>
    private class PolygonCutPoint
    {
        public Vector2 pos = Vector2.zero;
        public Vector2 invPos = Vector2.zero;
        public PolygonCutPoint next, prev;
    }

    /// <summary>
    /// 用直线切分多边形。
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <param name="points"></param>
    /// <param name="polygons"></param>
    public static bool CutPolygon2D(Vector2 start, Vector2 end, Vector2[] points, out List<PolygonPointSet> polygons)
    {
        // polygons stays null when the input has fewer than three points or no crossing is found.
        polygons = null;
        if (points == null || points.Length < 3)
        {
            return false;
        }

        // Whether the line starts inside the polygon decides below which crossing is discarded
        // before crossings are paired.
        bool startInside = IsPointInPoly2D(start, points);

		PolygonCutPoint origin = new PolygonCutPoint() {pos = points[0]};
		PolygonCutPoint head = origin;
        PolygonCutPoint tail = null;
        for (int i = 1; i < points.Length; i++)
        {
			tail = new PolygonCutPoint() {pos = points[i]};
			tail.prev = head;
            tail.prev.next = tail;
            head = tail;
        }
        if (tail != null)
        {
            tail.next = origin;
            origin.prev = tail;
        }

        //坐标系变换，把线转正以线起点为原点，同时把多边形顶点坐标也对应变换。
        float includedAngle = CalcIncludedAngle2D(Vector2.right, end - start);
        // In this frame the line runs from the origin along +X to invEnd. Each vertex's local
        // position is cached in invPos.
        Matrix4x4 lineToWorld = Matrix4x4.TRS(start, Quaternion.Euler(0, 0, includedAngle), Vector3.one);
        Matrix4x4 localMatrix = lineToWorld.inverse;
        Vector2 invEnd = localMatrix.MultiplyPoint(end);
        head = origin;
        do
        {
            head.invPos = localMatrix.MultiplyPoint(head.pos);
            head = head.next;
        } while (origin != head);
        //根据切割线，算出与切割线相交的新顶点位置，加入到多边形顶点里面组成新多边形
		//遍历多边形顶点数组
        head = origin;
        // cutPoints holds the inserted crossings sorted by local x, so consecutive pairs describe
        // chords along the line. An edge crosses when its endpoints fall on different sides of y >
        // 0; y exactly 0 counts as the non-positive side.
        List<PolygonCutPoint> cutPoints = new List<PolygonCutPoint>(8);
        do
        {
			//当前顶点和下一个顶点分布在切割线两侧时，执行
            if (head.invPos.y > 0 != head.next.invPos.y > 0)
            {
				//两点都在线段起点左侧或终点右侧时不会产生有效的切割点
                if (head.invPos.x < 0 && head.next.invPos.x < 0)
                {

                }
                else if (head.invPos.x > invEnd.x && head.next.invPos.x > invEnd.x)
                {

                }
                else
                {
					//按当前点与下一个点到切割线的距离比例，插值得到交点的X坐标
                    float ratio = Mathf.Abs(head.invPos.y) / (Mathf.Abs(head.invPos.y)  + Mathf.Abs(head.next.invPos.y));
                    // Linear interpolation by distance to the line. Example: head at (1,2), next
                    // at (3,-2) gives ratio 2/4 = 0.5, so cutX = 2.
                    float cutX = head.invPos.x + (head.next.invPos.x - head.invPos.x) * ratio;
					//判断交点X坐标是否满足条件
                    if (cutX > 0 && cutX < invEnd.x)
                    {
						//满足条件，建立cutpoint对象来用于后续生成多边形
                        PolygonCutPoint point = new PolygonCutPoint();
                        point.invPos = new Vector2(cutX, 0) ;
                        point.pos = lineToWorld.MultiplyPoint(point.invPos);
                        point.prev = head;
                        point.next = head.next;
                        point.next.prev = point;
                        point.prev.next = point;
                        // The new node is spliced into both directions of the ring. head jumps to
                        // the old next vertex, so the inserted node is not tested again as an edge
                        // start.
                        head = point.next;
                        bool find = false;
                        // Insertion sort by local x keeps cutPoints ordered along the cut line.
                        for (int i = 0; i < cutPoints.Count; i++)
                        {
                            if (point.invPos.x < cutPoints[i].invPos.x)
                            {
                                cutPoints.Insert(i, point);
                                find = true;
                                break;
                            }
                        }
                        if (find)
                        {
                            continue;
                        }
                        cutPoints.Add(point); //新生成的点加入列表后，进入continue。直接进入了下个循环，而没有head = head.next。
                        continue;
                    }
                }
            }
            head = head.next;
        } while (origin != head);

		//需要切割多边形的情况
        if (cutPoints.Count > 0)
        {
            // When the line starts inside, the first crossing along it closes a chord that began
            // before start, so that crossing is unlinked and dropped.
            if (startInside)
            {
                PolygonCutPoint item = cutPoints[0];
				item.prev.next = item.next;
				item.next.prev = item.prev;
				cutPoints.RemoveAt(0);
            }
            // An odd count left here means the line ends inside the polygon; the last crossing has
            // no partner and is removed. Example: start inside with crossings at x 2, 5, 7 leaves
            // the single pair 5–7.
            if (cutPoints.Count % 2 == 1)
            {
                PolygonCutPoint item = cutPoints[cutPoints.Count - 1];
				item.prev.next = item.next;
				item.next.prev = item.prev;
				cutPoints.RemoveAt(cutPoints.Count - 1);
            }
            // headPoints will hold one start node per resulting ring.
            List<PolygonCutPoint> headPoints = new List<PolygonCutPoint>(4);
            for (int i = 0; i < cutPoints.Count; i += 2)
            {
                // For each chord pair, node1 and node2 duplicate the two crossings. The original
                // ring is cut into two rings that share the chord.
                PolygonCutPoint node1 = new PolygonCutPoint();
                PolygonCutPoint node2 = new PolygonCutPoint();
                node1.pos = cutPoints[i].pos;
                node1.next = cutPoints[i].next;
                node2.pos = cutPoints[i + 1].pos;
                node2.next = node1;
                // The original crossing nodes now form the ring i → i+1 → onward. The duplicates
                // form the other ring node1 → the vertices between the pair → node2 → node1. Only
                // next links are updated, so later walks follow next alone.
                cutPoints[i + 1].prev.next = node2;
                cutPoints[i].next = cutPoints[i + 1];
                // A ring that has already been recorded through another node is not added again,
                // so each piece is collected once.
                if (!HasPolygonCutPointInList(node1, ref headPoints))
                {
                    headPoints.Add(node1);
                }
                if (!HasPolygonCutPointInList(cutPoints[i], ref headPoints))
                {
                    headPoints.Add(cutPoints[i]);
                }
            }
            // Each recorded ring is walked once through next, and its world positions are
            // collected into one PolygonPointSet.
            polygons = new List<PolygonPointSet>(4);
            for (int i = 0; i < headPoints.Count; i++)
            {
                origin = headPoints[i];
                head = origin;
                PolygonPointSet one = new PolygonPointSet();
                one.Points = new List<Vector2>(16);
                do {
                    // Inserted crossings lie at local y 0, and the duplicates keep the default
                    // invPos of zero, so neither can set Side.
                    if (one.Side == 0) {
                        if (head.invPos.y > 0) {
                            one.Side = 1;
                        }else if (head.invPos.y < 0) {
                            one.Side = -1;
                        }
                    }
                    one.Points.Add(head.pos);
                    head = head.next;
                } while (origin != head);
                polygons.Add(one);
            }
        }
        else
        {
            return false;
        }
        // This can still be false when crossings existed but were all discarded by the
        // inside-start and odd-count rules.
        return polygons.Count > 0;
    }

    /// <summary>
    /// Walks every ring in list through next until it returns to that ring's first node. The rings
    /// must be closed through next for the walk to end.
    /// </summary>
    private static bool HasPolygonCutPointInList(PolygonCutPoint point, ref List<PolygonCutPoint> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            PolygonCutPoint node = list[i];
            PolygonCutPoint first = node;
            do
            {
                if (point == node)
                {
                    return true;
                }
                node = node.next;
            } while (first != node);
        }
        return false;
    }

    /// <summary>
    /// Ring node that refers to a vertex by its index in the points array, so emitted triangles are
    /// index triples.
    /// </summary>
    private class PtIndex
    {
        public int index;
        public PtIndex prev;
        public PtIndex next;
    }

    /// <summary>
    /// Recursive ear-style triangulation. The ring's leftmost vertex is always convex, so its
    /// triangle with its two neighbours is either clipped as an ear or the ring is split along a
    /// diagonal.
    /// </summary>
    private static void SplitPolygon2Triangles2D(PtIndex node, Vector2[] points, ref int[] triangles, ref int trianglesIndex)
    {
        int count = 0;
        PtIndex temp = node;
        do
        {
            ++count;
            node = node.next;
        } while (node != temp);
        // A three-node ring is the base case: it becomes one triangle and recursion stops.
        if (count == 3)
        {
            triangles[trianglesIndex++] = temp.index;
            triangles[trianglesIndex++] = temp.next.index;
            triangles[trianglesIndex++] = temp.prev.index;
            return; //三角化跳出条件之一
        }

        // The smallest x wins; on a tie the first node found from node keeps the slot.
        PtIndex leftMost = null;
        float leftMostValue = float.MaxValue;
        node = temp;
        do
        {
            if (points[node.index].x < leftMostValue)
            {
                leftMostValue = points[node.index].x;
                leftMost = node;
            }
            node = node.next;
        } while (node != temp);

        Vector2[] leftMostTriangle = new Vector2[3];
        leftMostTriangle[0] = points[leftMost.index];
        leftMostTriangle[1] = points[leftMost.next.index];
        leftMostTriangle[2] = points[leftMost.prev.index];

        // The previous loop ended with node back at temp, so this scan also visits the whole ring
        // starting from temp.
        PtIndex another = null;
        float anotherValue = float.MaxValue;
        do
        {
            // Vertices other than the leftmost and its neighbours that fall inside the candidate
            // triangle would make it an invalid ear. The one nearest the leftmost vertex is chosen
            // as the end of a splitting diagonal.
            if (node != leftMost &&
                node != leftMost.prev &&
                node != leftMost.next &&
                YHUtils.IsPointInPoly2D(points[node.index], leftMostTriangle))
            {
                float dis = (points[node.index] - points[leftMost.index]).sqrMagnitude;
                if (dis < anotherValue)
                {
                    another = node;
                    anotherValue = dis;
                }
            }
            node = node.next;
        } while (node != temp);

        PtIndex leftPolygon = new PtIndex();
        PtIndex rightPolygon = new PtIndex();
        // Split along leftMost–another. Copies of both nodes close one sub-ring around leftMost's
        // next side, and the originals are relinked to close the other. Each side is then
        // triangulated on its own.
        if (another != null)
        {
            leftPolygon.index = leftMost.index;
            leftPolygon.next = leftMost.next;
            leftPolygon.prev = rightPolygon;
            leftPolygon.next.prev = leftPolygon;

            rightPolygon.next = leftPolygon;
            rightPolygon.index = another.index;
            rightPolygon.prev = another.prev;
            rightPolygon.prev.next = rightPolygon;

            leftMost.next = another;
            another.prev = leftMost;
            //递归继续
            SplitPolygon2Triangles2D(leftPolygon, points, ref triangles, ref trianglesIndex);
            SplitPolygon2Triangles2D(leftMost, points, ref triangles, ref trianglesIndex);
        }
        else
        {
            // No vertex blocks the ear. Two fresh nodes copying prev and next are joined to each
            // other, so the leftmost vertex is skipped and the remaining ring has one vertex
            // fewer. Example: ring L, N, X, P becomes P, N, X.
            leftPolygon.index = leftMost.prev.index;
            leftPolygon.prev = leftMost.prev.prev;
            leftPolygon.next = rightPolygon;
            leftPolygon.prev.next = leftPolygon;

            rightPolygon.prev = leftPolygon;
            rightPolygon.index = leftMost.next.index;
            rightPolygon.next = leftMost.next.next;
            rightPolygon.next.prev = rightPolygon;

            // The clipped ear is recorded as leftmost, next, prev, in the same order as the base
            // case.
            triangles[trianglesIndex++] = leftMost.index;//右转三角
            triangles[trianglesIndex++] = leftMost.next.index;
            triangles[trianglesIndex++] = leftMost.prev.index;

            //递归继续
            SplitPolygon2Triangles2D(leftPolygon, points, ref triangles, ref trianglesIndex);
        }
    }

    /// <summary>
    /// 多边形三角化，将三维的点转化为二维的点，应用于局限于坐标轴平面的高效三角化多边形方式。
    /// </summary>
    /// <param name="points"></param>
    /// <param name="triangles"></param>
    /// <returns></returns>
    public static bool Polygon2Triangles2D(Vector3[] points, out int[] triangles)
    {
        // Only x and y of each point are used. null or fewer than three points passes null on, so
        // the call returns false with triangles null.
        Vector2[] p = null;
        if (points != null && points.Length >= 3)
        {
            p = new Vector2[points.Length];
            for (int i = 0; i < p.Length; i++)
            {
                p[i] = points[i];
            }
        }
        return Polygon2Triangles2D(p, out triangles);
    }

    /// <summary>
    /// 多边形三角化，多边形顶点三角化，默认顺序点序（顺时针或逆时针），效果很好。
    /// </summary>
    /// <param name="points"></param>
    /// <param name="triangles"></param>
    /// <returns></returns>
    public static bool Polygon2Triangles2D(Vector2[] points, out int[] triangles)
    {
        triangles = null;
        if (points == null || points.Length < 3)
        {
            return false;
        }
        // The indices 0..n-1 are linked into a closed doubly linked ring in input order.
        PtIndex origin = new PtIndex() {index = 0};
        PtIndex head = origin;
        PtIndex tail = null;
        for (int i = 1; i < points.Length; i++)
        {
			tail = new PtIndex() { index = i };
			tail.prev = head;
            tail.prev.next = tail;
            head = tail;
        }
        if (tail != null)
        {
            tail.next = origin;
            origin.prev = tail;
        }
        int count = 0;
        // A simple polygon with n vertices yields n-2 triangles, so the array is filled exactly.
        // count is the shared write cursor passed by ref through the recursion.
        triangles = new int[(points.Length - 2) * 3];
        SplitPolygon2Triangles2D(origin, points, ref triangles, ref count);
        return true;
    }

    /// <summary>
    /// 计算闭合折线的线框。
    /// 定义点序为顺时针
    /// </summary>
    /// <param name="linePoints">轮廓线的顶点为多边形顶点数组</param>
    /// <param name="width">宽度</param>
    /// <param name="borderPoints">线框顶点</param>
    /// <param name="uvs">线框顶点的uv，calcUv为true时按线段长度计算，否则为固定值。</param>
    /// <param name="triangles">三角化后的线框顶点顺序</param>
    /// <param name="calcUv">是否按线段长度计算uv</param>
    public static bool CalcPolygonOutlineBorder2D(Vector2[] linePoints, float width, out Vector2[] borderPoints, out Vector2[] uvs, out int[] triangles, bool calcUv = false) {
        // Builds a band of the given width around a closed polyline. Each vertex gets a pair of
        // mitred points: out1 on the counterclockwise (left) side of travel and out2 on the right.
        // The results are triangle indices, and UVs whose v is 1 on the out1 side and 0 on the
        // out2 side.
        borderPoints = null;
        triangles = null;
        uvs = null;
        if (linePoints.Length < 3) {
            return false;
        }

        List<Vector2> result = new List<Vector2>(32);

        // 可能出现环边框
        Vector2 out1, out2;
        // The first vertex uses the last and second points as neighbours, so the band joins
        // smoothly across the closing edge.
        Vector2[] inputs = new Vector2[3] {linePoints[linePoints.Length - 1], linePoints[0], linePoints[1]};
        CalcThreePointsIntersection2D(width, out out1, out out2, inputs);
        result.Add(out1);
        result.Add(out2);
        Vector2 first1 = out1;
        Vector2 first2 = out2;

        int preEnd = linePoints.Length - 1;
        for (int i = 1; i < preEnd; i++) {
            inputs[0] = linePoints[i - 1];
            inputs[1] = linePoints[i];
            inputs[2] = linePoints[i + 1];
            CalcThreePointsIntersection2D(width, out out1, out out2, inputs);
            result.Add(out1);
            result.Add(out2);
            // With calcUv each interior pair is stored twice, once to end the previous segment and
            // once to start the next. Every segment therefore owns four vertices and can carry its
            // own u values.
            if (calcUv) {
                result.Add(out1);
                result.Add(out2);
            }
        }

        inputs[0] = linePoints[linePoints.Length - 2];
        inputs[1] = linePoints[linePoints.Length - 1];
        inputs[2] = linePoints[0];
        CalcThreePointsIntersection2D(width, out out1, out out2, inputs);
        result.Add(out1);
        result.Add(out2);
        if (calcUv) {
            result.Add(out1);
            result.Add(out2);
            result.Add(first1);
            result.Add(first2);
        }

        // With calcUv there are 4n vertices, one quad per segment. Example: 4 points give 16
        // vertices and 24 indices.
        if (calcUv) {
            triangles = new int[6 * result.Count / 4];
            for (int i = 0, ii = 0, imax = result.Count; ii < imax; ii += 4) {
                triangles[i++] = ii;
                triangles[i++] = ii + 1;
                triangles[i++] = ii + 2;
                triangles[i++] = ii + 1;
                triangles[i++] = ii + 2;
                triangles[i++] = ii + 3;
            }
        }else {
            // Without calcUv there are 2n shared vertices. The loop writes n-1 quads and the
            // closing quad joins the last pair to the first, so 3*2n indices are used exactly.
            triangles = new int[3 * result.Count];
            int i = 0;
            for (int ii = 0, imax = result.Count - 2; ii < imax; ii += 2) {
                triangles[i++] = ii;
                triangles[i++] = ii + 1;
                triangles[i++] = ii + 2;
                triangles[i++] = ii + 1;
                triangles[i++] = ii + 2;
                triangles[i++] = ii + 3;
            }
            // The closing quad connects the last pair of border points back to the first pair.
            triangles[i++] = 0;
            triangles[i++] = 1;
            triangles[i++] = result.Count - 2;
            triangles[i++] = 1;
            triangles[i++] = result.Count - 1;
            triangles[i++] = result.Count - 2;
        }

        borderPoints = result.ToArray();
        uvs = new Vector2[borderPoints.Length];
        if (calcUv) {
            // len[i] is the outline length from the first point to point i. Example: a square of
            // side 2 gives 0, 2, 4, 6.
            float[] len = new float[linePoints.Length];
            for (int i = 1, imax = linePoints.Length; i < imax; i++) { 
                len[i] = len[i - 1] + (linePoints[i] - linePoints[i - 1]).magnitude;
            }

            int ii = 0;
            for (int i = 0, imax = linePoints.Length - 1; i < imax; i++) {
                // Each segment's four vertices are measured in a frame starting at its first point
                // along its direction. u is that local x plus the length already travelled, so u
                // grows continuously with distance along the outline.
                Quaternion quaternion = Quaternion.Euler(0, 0, CalcIncludedAngle2D(Vector2.right, linePoints[i + 1] - linePoints[i]));
                Matrix4x4 matrix = Matrix4x4.TRS(linePoints[i], quaternion, Vector3.one).inverse;
                uvs[ii] = new Vector2(matrix.MultiplyPoint(borderPoints[ii]).x + len[i], 1);
                ii++;
                uvs[ii] = new Vector2(matrix.MultiplyPoint(borderPoints[ii]).x + len[i], 0);
                ii++;
                uvs[ii] = new Vector2(matrix.MultiplyPoint(borderPoints[ii]).x + len[i], 1);
                ii++;
                uvs[ii] = new Vector2(matrix.MultiplyPoint(borderPoints[ii]).x + len[i], 0);
                ii++;
            }

            // The closing segment runs from the last point back to the first and continues from
            // len of the last point.
            Quaternion quaternionEnd = Quaternion.Euler(0, 0, CalcIncludedAngle2D(Vector2.right, linePoints[0] - linePoints[linePoints.Length - 1]));
            Matrix4x4 matrixEnd = Matrix4x4.TRS(linePoints[linePoints.Length - 1], quaternionEnd, Vector3.one).inverse;
            uvs[ii] = new Vector2(matrixEnd.MultiplyPoint(borderPoints[ii]).x + len[linePoints.Length - 1], 1);
            ii++;
            uvs[ii] = new Vector2(matrixEnd.MultiplyPoint(borderPoints[ii]).x + len[linePoints.Length - 1], 0);
            ii++;
            uvs[ii] = new Vector2(matrixEnd.MultiplyPoint(borderPoints[ii]).x + len[linePoints.Length - 1], 1);
            ii++;
            uvs[ii] = new Vector2(matrixEnd.MultiplyPoint(borderPoints[ii]).x + len[linePoints.Length - 1], 0);
            ii++;
        }
        else {
            // Without calcUv every even vertex is an out1 point and every odd vertex an out2
            // point, so u is fixed at 0.5 and only v varies.
            for (int ii = 0, imax = uvs.Length; ii < imax; ii += 2) {
                uvs[ii] = new Vector2(0.5f, 1);
                uvs[ii + 1] = new Vector2(0.5f, 0);
            }
        }
        return true;
    }

    /// <summary>
    /// 求三点通过垂直偏移向量构成的两点形成的直线的交点。
    /// </summary>
    private static void CalcThreePointsIntersection2D(float width, out Vector2 up, out Vector2 down, params Vector2 []threePoints) {
        // With anything other than three points both outputs stay zero.
        down = Vector2.zero;
        up = Vector2.zero;
        if (threePoints.Length != 3) {
            return;
        }
        width *= 0.5f;
        Vector2 A, B, C, D;

        // The offset is the segment direction rotated counterclockwise, scaled to half the width.
        // A–B is the first segment shifted to its left side.
        Vector2 firstOffset = (threePoints[1] - threePoints[0]).normalized * width;
        firstOffset = new Vector2(-firstOffset.y, firstOffset.x);
        A = threePoints[0] + firstOffset;
        B = threePoints[1] + firstOffset;

        Vector2 secondOffset = (threePoints[2] - threePoints[1]).normalized * width;
        secondOffset = new Vector2(-secondOffset.y, secondOffset.x);
        C = threePoints[1] + secondOffset;
        D = threePoints[2] + secondOffset;

        // 三点共线时两条偏移线重合，没有交点，取中间点的偏移
        bool straight = Mathf.Approximately(Vector2.Dot(firstOffset, secondOffset), width * width);
        // Same-direction segments are detected when the dot of the offsets equals width²; their
        // shifted lines coincide, so B is taken. Example: (0,0), (1,0), (1,1) with width 2 gives
        // lines y = 1 and x = 0, so up = (0,1).
        up = straight ? B : CalcLineIntersection2D(A, B, C, D);

        // Flipping both offsets gives the right side. In the example the lines are y = -1 and x =
        // 2, so down = (2,-1). The mitre point moves farther out as the turn sharpens.
        firstOffset = -firstOffset;
        secondOffset = -secondOffset;

        A = threePoints[0] + firstOffset;
        B = threePoints[1] + firstOffset;
        C = threePoints[1] + secondOffset;
        D = threePoints[2] + secondOffset;

        down = straight ? B : CalcLineIntersection2D(A, B, C, D);
    }

    /// <summary>
    /// Builds one square quad of side 2*radius centred on each vertex, with full 0–1 UVs, as a
    /// corner cap. After all caps, it adds one rectangle per edge (closing edge included) extending
    /// radius to each side, with u 0.5 and v 1 or 0.
    /// </summary>
    public static void CalcPolygonOutline(Vector3[] polygonPoints, float radius, out Vector3[] borderPoints, out Vector2[] uvs, out int[] triangles)
    {
        int pointsLength = polygonPoints.Length;
        borderPoints = new Vector3[pointsLength * 24];
        uvs = new Vector2[borderPoints.Length];
        triangles = new int[pointsLength * 36];

        int borderPointsIndex = 0;
        int trianglesIndex = 0;
        Vector2 vertex;
        for (int i = 0; i < pointsLength; ++i)
        {
            // vertex is a Vector2, so cap vertices lie at z 0. Edge rectangles add to the original
            // Vector3 and keep each input point's z.
            vertex = polygonPoints[i];
            uvs[borderPointsIndex] = new Vector2(0f, 0f);
            borderPoints[borderPointsIndex++] = vertex + new Vector2(-radius, -radius);
            uvs[borderPointsIndex] = new Vector2(1f, 0f);
            borderPoints[borderPointsIndex++] = vertex + new Vector2(radius, -radius);
            uvs[borderPointsIndex] = new Vector2(1f, 1f);
            borderPoints[borderPointsIndex++] = vertex + new Vector2(radius, radius);
            uvs[borderPointsIndex] = new Vector2(0f, 1f);
            borderPoints[borderPointsIndex++] = vertex + new Vector2(-radius, radius);

            triangles[trianglesIndex++] = borderPointsIndex - 4;
            triangles[trianglesIndex++] = borderPointsIndex - 2;
            triangles[trianglesIndex++] = borderPointsIndex - 3;
            triangles[trianglesIndex++] = borderPointsIndex - 4;
            triangles[trianglesIndex++] = borderPointsIndex - 1;
            triangles[trianglesIndex++] = borderPointsIndex - 2;
        }

        int nextId;
        Vector3 tangent;
        for (int i = 0; i < pointsLength; ++i)
        {
            nextId = (i + 1) % pointsLength;
            // The edge direction rotated counterclockwise and scaled to radius; the two long sides
            // of the edge rectangle are the edge shifted by ±tangent.
            tangent = (polygonPoints[nextId] - polygonPoints[i]).normalized * radius;
            tangent = new Vector2(-tangent.y, tangent.x);

            uvs[borderPointsIndex] = new Vector2(0.5f, 1);
            borderPoints[borderPointsIndex++] = polygonPoints[i] + tangent;
            uvs[borderPointsIndex] = new Vector2(0.5f, 1);
            borderPoints[borderPointsIndex++] = polygonPoints[nextId] + tangent;
            uvs[borderPointsIndex] = new Vector2(0.5f, 0);
            borderPoints[borderPointsIndex++] = polygonPoints[i] - tangent;
            uvs[borderPointsIndex] = new Vector2(0.5f, 0);
            borderPoints[borderPointsIndex++] = polygonPoints[nextId] - tangent;

            triangles[trianglesIndex++] = borderPointsIndex - 4;
            triangles[trianglesIndex++] = borderPointsIndex - 3;
            triangles[trianglesIndex++] = borderPointsIndex - 2;
            triangles[trianglesIndex++] = borderPointsIndex - 3;
            triangles[trianglesIndex++] = borderPointsIndex - 1;
            triangles[trianglesIndex++] = borderPointsIndex - 2;
        }
    }

    /// <summary>
    /// 计算多边形沿光照方向的高亮区域。
    /// </summary>
    /// <param name="points"></param>
    /// <param name="lightDirection"></param>
    /// <param name="width"></param>
    /// <param name="triangles"></param>
    /// <param name="vertices"></param>
    public static void CalcPolygonHighlightArea(Vector3[] points, Vector2 lightDirection, float width, out Vector3[] vertices, out int[] triangles, out Vector2[] uv)
    {
        // Points are rotated into a frame where lightDirection points along +X. Edges can then be
        // judged, and strips extended, purely along the X axis.
        Matrix4x4 lightToWorld = Matrix4x4.TRS(Vector2.zero, Quaternion.Euler(0, 0, CalcIncludedAngle2D(Vector2.right, lightDirection)), Vector3.one);
        Matrix4x4 worldToLight = lightToWorld.inverse;
        Vector2[] newPoints = new Vector2[points.Length];
        for (int i = 0, len = points.Length; i < len; i++)
        {
            newPoints[i] = worldToLight.MultiplyPoint(points[i]);
        }
        int index = 0;
        List<Vector3> temp = new List<Vector3>(4);
        for (int i = 0, length = newPoints.Length; i < length; i++)
        {
            index = (i + 1) % length;
            // A probe just toward -X from an edge's midpoint falls outside the polygon when the
            // interior lies on the +X side of that edge. Only such edges get a strip.
            if (!IsPointInPoly2D((newPoints[i] + newPoints[index]) * 0.5f + new Vector2(-0.001f, 0f), newPoints))
            {
                // The quad is the edge's two endpoints followed by the same points shifted width
                // toward -X, mapped back to world at z 0.
                temp.Add(lightToWorld.MultiplyPoint(newPoints[index]));
                temp.Add(lightToWorld.MultiplyPoint(newPoints[i]));
                temp.Add(lightToWorld.MultiplyPoint(newPoints[i] - new Vector2(width, 0f)));
                temp.Add(lightToWorld.MultiplyPoint(newPoints[index] - new Vector2(width, 0f)));
            }
        }
        if (temp.Count > 0)
        {
            vertices = temp.ToArray();
            uv = new Vector2[vertices.Length];
            for (int t = 0, length = vertices.Length; t < length; t++)
            {
                // Integer division of t%4 by 2 gives 0, 0, 1, 1, so the edge vertices get v 0 and
                // the shifted copies get v 1.
                uv[t] = new Vector2(0.5f, t % 4 / 2);
            }
            // Four vertices per quad and six indices per quad; the shift by 2 divides the vertex
            // count by four.
            triangles = new int[(vertices.Length >> 2) * 6];
            int m = 0;
            for (int t = 0, length = vertices.Length; t < length; t += 4)
            {
                triangles[m++] = t;
                triangles[m++] = t + 1;
                triangles[m++] = t + 2;
                triangles[m++] = t;
                triangles[m++] = t + 2;
                triangles[m++] = t + 3;
            }
        }
        else
        {
            // When no edge qualifies, all three outputs are null rather than empty.
            uv = null;
            vertices = null;
            triangles = null;
        }
    }

    /// <summary>
    /// RGB to HSV conversion:
    /// </summary>
    public static void RGB2HSV(Color rgb, out float h, out float s, out float v)
    {
        // v is the largest channel and s is the spread over that maximum, both in 0..1. h ends in
        // degrees within [0,360).
        float min = Mathf.Min(rgb.r, Mathf.Min(rgb.g, rgb.b));
        float max = Mathf.Max(rgb.r, Mathf.Max(rgb.g, rgb.b));
        v = max;
        float delta = max - min;
        if (max != 0)
            s = delta / max;
        else
        {
            // Black has no hue or saturation; h is set to -1 to mark this.
            s = 0;
            h = -1;
            return;
        }
        // Spreads of 0.001 or less are treated as grey and given hue 0. Otherwise the dominant
        // channel picks a 0–6 sector. Example: magenta (1,0,1) has red as max, giving -1, which
        // becomes -60 and then 300.
        if (Mathf.Abs(delta) > 0.001f)
        {
            if (rgb.r == max)
                h = (rgb.g - rgb.b) / delta;		// between yellow & magenta
            else if (rgb.g == max)
                h = 2f + (rgb.b - rgb.r) / delta;	// between cyan & yellow
            else
                h = 4f + (rgb.r - rgb.g) / delta;	// between magenta & cyan
        }
        else
            h = 0;
        h *= 60f;
        if (h < 0)
            h += 360f;
    }

    /// <summary>
    /// HSV to RGB conversion:
    /// </summary>
    public static Color HSV2RGB(float h, float s = 1, float v = 1, float alpha = 1)
    {
        // s and v are clamped to 0..1. alpha is passed through unchanged.
        s = Mathf.Clamp(s, 0, 1);
        v = Mathf.Clamp(v, 0, 1);
        Color rgb = new Color(v, v, v, alpha);
        if (s == 0)
            // Gray scale
            return rgb;
        // Whole degrees are wrapped modulo 360 while the fractional part is kept. Example: h 90
        // gives f = 1.5, so i = 1 and f = 0.5.
        h = Mathf.Abs(h);
        int i = Mathf.FloorToInt(h);
        float f = h - i;
        i %= 360;
        f += i;
        f /= 60f;
        i = Mathf.FloorToInt(f);
        f -= i;
        // p, q and t are the low, falling and rising channel levels inside the sector. For the
        // example with s 1 and v 1: p 0, q 0.5, t 0.5, so case 1 yields (0.5, 1, 0).
        float p = v * (1f - s);
        float q = v * (1f - s * f);
        float t = v * (1f - s * (1f - f));
        switch (i)
        {
            case 0:     // red to orange
                rgb.r = v;
                rgb.g = t;
                rgb.b = p;
                break;
            case 1:     // orange to yellow
                rgb.r = q;
                rgb.g = v;
                rgb.b = p;
                break;
            case 2:     // yellow to spring green
                rgb.r = p;
                rgb.g = v;
                rgb.b = t;
                break;
            case 3:     // spring green to cyan
                rgb.r = p;
                rgb.g = q;
                rgb.b = v;
                break;
            case 4:     // cyan to azure
                rgb.r = t;
                rgb.g = p;
                rgb.b = v;
                break;
            default:    // azure to magenta (case 5)
                rgb.r = v;
                rgb.g = p;
                rgb.b = q;
                break;
        }
        return rgb;
    }

    /// <summary>
    /// Convert an array of Vector3 to an array of Vector2.
    /// </summary>
    public static Vector2[] V3sToV2s(Vector3[] v3s)
    {
        // Each z component is dropped.
        Vector2[] v2s = new Vector2[v3s.Length];
        for (int ii = v2s.Length, i = 0; i < ii; i++)
        {
            v2s[i] = v3s[i];
        }
        return v2s;
    }

    /// <summary>
    /// Convert an array of Vector2 to an array of Vector3.
    /// </summary>
    public static Vector3[] V2sToV3s(Vector2[] v2s)
    {
        // Each result has z 0.
        Vector3[] v3s = new Vector3[v2s.Length];
        for (int ii = v2s.Length, i = 0; i < ii; i++)
        {
            v3s[i] = v2s[i];
        }
        return v3s;
    }

    public static Canvas RootCanvas
    {
        get
        {
            // Looked up on every access. GameObject.Find sees only active objects named exactly
            // "Canvas"; when none exists it returns null, and GetComponent then throws.
            return GameObject.Find("Canvas").GetComponent<Canvas>();
        }
    }

    /// <summary>
    /// Snapshoot
    /// </summary>
    public static Texture2D Snapshoot(Camera camera, int w, int h)
    {
        // Temporary render target of w×h with a 24-bit depth buffer. It is returned to the pool at
        // the end.
        RenderTexture newTexture = RenderTexture.GetTemporary(w, h, 24);
        RenderTexture tmpTexture = null;

        Texture2D result = new Texture2D(w, h, TextureFormat.ARGB32, false);
        tmpTexture = camera.targetTexture;

        // The camera's own target is restored right after the single Render call, so later frames
        // are unaffected.
        camera.targetTexture = newTexture;
        camera.Render();
        camera.targetTexture = tmpTexture;

        // ReadPixels copies from RenderTexture.active, so the temporary target must be made active
        // first and the previous active one restored afterwards. The returned Texture2D is a new
        // object the caller must destroy.
        tmpTexture = RenderTexture.active;
        RenderTexture.active = newTexture;
        result.ReadPixels(new Rect(0, 0, w, h), 0, 0);
        result.Apply(false);

        RenderTexture.active = tmpTexture;
        RenderTexture.ReleaseTemporary(newTexture);

        return result;
    }

    /// <summary>
    /// 读取StreamingAssets路径下的txt,json文件（"txt", "json"）
    /// </summary>
    public static string ReadStreamingAssets(string path)
    {
        // The relative path is URI-escaped (a space becomes %20) before being joined to the
        // StreamingAssets location, so UnityWebRequest can fetch it on every platform.
        path = System.IO.Path.Combine(Application.streamingAssetsPath, Uri.EscapeUriString(path));

        string result = null;
        using (UnityWebRequest www = UnityWebRequest.Get(path))
        {
            // The request is polled in a busy loop on the calling thread until it finishes or
            // reports an error, so the call blocks until then.
            www.SendWebRequest();
            while (www.error == null && !www.isDone)
            {
            }
            if (www.error == null)
            {
                result = www.downloadHandler.text;
            }
        }
        // Errors and empty files both return null.
        if (!string.IsNullOrEmpty(result))
        {
            return result;
        }
        return null;
    }

    #region IOS刘海
    public static float safeAreaLeft
    {
        get
        {
            // Safe-area margins are fractions of the screen size; Screen.safeArea has its origin
            // at the bottom-left in pixels. Example: width 1000 and safeArea.x 40 give 0.04.
            return Screen.safeArea.x / Screen.width;
        }
    }
    public static float safeAreaTop
    {
        get
        {
            // The top margin is the part above the safe area's top edge. Example: height 2000, y
            // 50 and safe height 1900 give 1 - 1950/2000 = 0.025.
            return 1 - (Screen.safeArea.y + Screen.safeArea.height) / Screen.height;
        }
    }
    public static float safeAreaRight
    {
        get
        {
            return 1 - (Screen.safeArea.x + Screen.safeArea.width) / Screen.width;
        }
    }
    public static float safeAreaBottom
    {
        get
        {
            return Screen.safeArea.y / Screen.height;
        }
    }
    #endregion

    /// <summary>
    /// Convert LayerNames to a layer mask.
    /// </summary>
    public static int NameToLayer(params string[] layerNames)
    {
        int layer = 0;
        for (int i = 0; i < layerNames.Length; i++)
        {
            // Each name sets its layer's bit. An unknown name makes LayerMask.NameToLayer return
            // -1, and C# masks the shift count to five bits, so that name sets bit 31.
            layer |= 1 << LayerMask.NameToLayer(layerNames[i]);
        }
        return layer;
    }

    public static void SetAllRenderersLayer(GameObject go, string layerName)
    {
        // Only active objects that carry a Renderer, including go itself, change layer; other
        // objects in the hierarchy keep theirs.
        Renderer[] rens = go.GetComponentsInChildren<Renderer>();
        foreach (var ren in rens)
        {
            ren.gameObject.layer = LayerMask.NameToLayer(layerName);
        }
    }

    public static SkinnedMeshRenderer Skin2Skeleton(GameObject newSkinObject, Transform[] targetBones)
    {
        // Only the first SkinnedMeshRenderer found, including one on newSkinObject itself, is
        // moved onto the target skeleton.
        SkinnedMeshRenderer ren = newSkinObject.GetComponentInChildren<SkinnedMeshRenderer>();
        // Moving the renderer out first keeps it alive when newSkinObject is destroyed below;
        // assigning parent keeps its world pose.
        ren.transform.parent = newSkinObject.transform.parent;

        // Bones are remapped by name in the renderer's original bone order. A source bone with no
        // same-named target adds nothing, so the new array can be shorter.
        List<Transform> bones = new List<Transform>(ren.bones.Length);
        foreach (Transform source in ren.bones)
        {
            foreach (Transform dest in targetBones)
            {
                if (source.name == dest.name)
                {
                    bones.Add(dest);
                    break;
                }
            }
        }
        ren.bones = bones.ToArray();

        // The root bone is swapped for the same-named target bone; if there is none, the old root
        // stays.
        foreach (Transform dest in targetBones)
        {
            if (dest.name == ren.rootBone.name)
            {
                ren.rootBone = dest;
                break;
            }
        }

        // Destroy takes effect at the end of the frame, after the renderer has already been moved
        // out of this object.
        UnityEngine.Object.Destroy(newSkinObject);

        return ren;
    }
}
