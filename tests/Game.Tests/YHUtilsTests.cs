/*
 * Checks YHUtils' 2D geometry against small shapes whose results can be worked out by hand. The
 * two main shapes are Square, a 2×2 square listed counter-clockwise, and Chevron, a concave shape
 * with a notch. Point lists are compared with Near, which allows a distance of 1e-4 per point and
 * requires equal counts. The remaining tests cover RGB/HSV conversion, searching for children by
 * name, and reading streaming assets.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// YHUtils: 2D geometry, colour conversion, the hierarchy helpers and streaming assets.
public class YHUtilsTests : GameTest
{
    /// <summary>
    /// Counter-clockwise, with area 4.
    /// </summary>
    private static readonly Vector2[] Square = { new Vector2(0, 0), new Vector2(2, 0), new Vector2(2, 2), new Vector2(0, 2) };
    // concave: (2,0) lies inside the ear at the leftmost point
    private static readonly Vector2[] Chevron = { new Vector2(0, 0), new Vector2(4, -2), new Vector2(2, 0), new Vector2(4, 2) };

    private static void Near(Vector2 expected, Vector2 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-4f, $"expected {expected}, got {actual}");
    }

    /// <summary>
    /// The lists must be the same length, and are then compared point by point.
    /// </summary>
    private static void Near(IEnumerable<Vector2> expected, IEnumerable<Vector2> actual)
    {
        Assert.Equal(expected.Count(), actual.Count());
        foreach (var (e, a) in expected.Zip(actual)) Near(e, a);
    }

    [Fact]
    public void PointInPolygonSideOfLineAngleAndProjection()
    {
        Assert.True(YHUtils.IsPointInPoly2D(new Vector2(1, 1), Square));
        Assert.False(YHUtils.IsPointInPoly2D(new Vector2(3, 1), Square));
        // At y = 0 the Chevron spans x from 0 to 2. (1,0) lies inside, and (3,0) lies in the notch
        // outside.
        Assert.True(YHUtils.IsPointInPoly2D(new Vector2(1, 0), Chevron));
        Assert.False(YHUtils.IsPointInPoly2D(new Vector2(3, 0), Chevron));

        // The result is the cross product of (end − start) and (point − start). For example
        // (2,0)×(0,1) = 2, positive on the left, and (2,0)×(0,-1) = -2; a point on the line gives
        // 0.
        Assert.Equal(0f, YHUtils.IsPointOnLine2D(new Vector2(1, 1), Vector2.zero, new Vector2(2, 2)));
        Assert.Equal(2f, YHUtils.IsPointOnLine2D(new Vector2(0, 1), Vector2.zero, new Vector2(2, 0)));
        Assert.Equal(-2f, YHUtils.IsPointOnLine2D(new Vector2(0, -1), Vector2.zero, new Vector2(2, 0)));

        // The signed angle in degrees, positive counter-clockwise.
        Assert.Equal(90f, YHUtils.CalcIncludedAngle2D(Vector2.right, new Vector2(0, 1)), 3);
        Assert.Equal(-90f, YHUtils.CalcIncludedAngle2D(Vector2.right, new Vector2(0, -1)), 3);

        Vector2 foot;
        float d;
        // (0,1) projects onto the line through (2,2) at t = 2/8 = 0.25, so the foot is (0.5,0.5)
        // and the distance is √0.5.
        Assert.True(YHUtils.ClosestPointOnLine2D(new Vector2(0, 1), Vector2.zero, new Vector2(2, 2), out foot, out d));
        Near(new Vector2(0.5f, 0.5f), foot);
        Assert.Equal(Mathf.Sqrt(0.5f), d, 4);
        // (3,1) projects to t = 1.5, past the segment's end, so the call returns false and the
        // foot is zero.
        Assert.False(YHUtils.ClosestPointOnLine2D(new Vector2(3, 1), Vector2.zero, new Vector2(2, 0), out foot, out d));
        Assert.Equal(Vector2.zero, foot);
    }

    [Fact]
    public void LineIntersectionsAndSegmentCrossing()
    {
        // The two diagonals of the 2×2 square cross at (1,1).
        Near(new Vector2(1, 1), YHUtils.CalcLineIntersection2D(Vector2.zero, new Vector2(2, 2), new Vector2(0, 2), new Vector2(2, 0)));
        // lines, not segments: the crossing may lie beyond both
        Near(new Vector2(3, 3), YHUtils.CalcLineIntersection2D(Vector2.zero, Vector2.one, new Vector2(3, 0), new Vector2(3, 1)));

        Assert.True(YHUtils.IsLineSegmentIntersect(Vector2.zero, new Vector2(2, 2), new Vector2(0, 2), new Vector2(2, 0)));
        // A segment whose end touches the other segment, here at (1,0), counts as crossing it.
        Assert.True(YHUtils.IsLineSegmentIntersect(Vector2.zero, new Vector2(2, 0), new Vector2(1, 0), new Vector2(1, 1)));
        // Collinear segments that do not overlap don't cross.
        Assert.False(YHUtils.IsLineSegmentIntersect(Vector2.zero, Vector2.one, new Vector2(2, 2), new Vector2(3, 3)));
        // These segments are parallel (both have slope 1), so they never meet.
        Assert.False(YHUtils.IsLineSegmentIntersect(Vector2.zero, new Vector2(2, 2), new Vector2(1.5f, 0), new Vector2(2, 0.5f)));
    }

    [Fact]
    public void TriangulationCoversConvexAndConcavePolygonsAndAreasAddUp()
    {
        int[] triangles;
        Assert.True(YHUtils.Polygon2Triangles2D(Square, out triangles));
        // Two triangles share the diagonal 1–3.
        Assert.Equal(new[] { 0, 1, 3, 3, 1, 2 }, triangles);
        Assert.True(YHUtils.Polygon2Triangles2D(YHUtils.V2sToV3s(Chevron), out triangles));
        // The Vector3 overload gives triangles of area 2 and 2, which add up to the Chevron's area
        // of 4.
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, triangles);
        // Fewer than three points cannot be triangulated.
        Assert.False(YHUtils.Polygon2Triangles2D(new[] { Vector2.zero, Vector2.one }, out triangles));

        // 4 × 3 / 2 = 6.
        Assert.Equal(6f, YHUtils.CalcTriangleArea2D(Vector2.zero, new Vector2(4, 0), new Vector2(0, 3)), 4);
        Assert.Equal(6f, YHUtils.CalcPolygonArea2D(new[] { Vector2.zero, new Vector2(4, 0), new Vector2(0, 3) }), 4);
        // Shoelace sum for the Chevron: 0 + 4 + 4 + 0 = 8, halved to 4.
        Assert.Equal(4f, YHUtils.CalcPolygonArea2D(Chevron), 4);
        Assert.Equal(0f, YHUtils.CalcPolygonArea2D(new[] { Vector2.zero, Vector2.one }));

        // a nearly straight corner goes
        Vector2[] bumped = { new Vector2(0, 0), new Vector2(2, 0), new Vector2(2, 2), new Vector2(1, 2.01f), new Vector2(0, 2) };
        // (1,2.01) lies only 0.01 off the top edge, so with 0.1 it is removed and the square
        // remains.
        Near(Square, YHUtils.OptimizePolygon2D(bumped, 0.1f));
    }

    [Fact]
    public void CuttingAPolygonByALineThatCrossesItSplitsItInTwo()
    {
        List<YHUtils.PolygonPointSet> pieces;
        // The vertical line x = 1 crosses the whole square, leaving two 1×2 pieces.
        Assert.True(YHUtils.CutPolygon2D(new Vector2(1, -1), new Vector2(1, 3), Square, out pieces));
        Assert.Equal(2, pieces.Count);
        // Side is the sign of the cross product above: 1 for the piece left of the upward line (x
        // < 1) and -1 for the piece on the right.
        YHUtils.PolygonPointSet left = pieces.Single(p => p.Side == 1);
        YHUtils.PolygonPointSet right = pieces.Single(p => p.Side == -1);
        // Each piece starts at the point where the cut enters, (1,0).
        Near(new[] { new Vector2(1, 0), new Vector2(1, 2), new Vector2(0, 2), new Vector2(0, 0) }, left.Points);
        Near(new[] { new Vector2(1, 0), new Vector2(2, 0), new Vector2(2, 2), new Vector2(1, 2) }, right.Points);

        // a line that starts inside or misses the polygon cuts nothing
        Assert.False(YHUtils.CutPolygon2D(new Vector2(1, 1), new Vector2(1, 3), Square, out pieces));
        // x = 3 misses the square, and two points make no polygon.
        Assert.False(YHUtils.CutPolygon2D(new Vector2(3, -1), new Vector2(3, 3), Square, out pieces));
        Assert.False(YHUtils.CutPolygon2D(Vector2.zero, Vector2.one, new[] { Vector2.zero, Vector2.one }, out pieces));

        // a wide cut removes its strip; a piece below minArea is dropped
        Assert.True(YHUtils.CutPolygon2D(new Vector2(0.3f, -1), new Vector2(0.3f, 3), 0.2f, 1f, Square, out pieces));
        // The 0.2-wide strip covers x 0.2–0.4. The left piece has area 0.2×2 = 0.4, below the
        // minimum of 1, so it is dropped; the right piece keeps 1.6×2 = 3.2.
        YHUtils.PolygonPointSet kept = Assert.Single(pieces);
        Assert.Equal(-1, kept.Side);
        Assert.Equal(3.2f, YHUtils.CalcPolygonArea2D(kept.Points.ToArray()), 4);
    }

    [Fact]
    public void BezierCurveAndPolygonSmoothing()
    {
        // Two segments give three points. The middle one is at t = 0.5: 0.5·(1,2) + 0.25·(2,0) =
        // (1,1).
        Near(new[] { new Vector2(0, 0), new Vector2(1, 1), new Vector2(2, 0) },
            YHUtils.BezierCurve(2, new Vector2(0, 0), new Vector2(1, 2), new Vector2(2, 0)));
        // Zero segments still yield both end points.
        Near(new[] { new Vector2(0, 0), new Vector2(2, 4) }, YHUtils.BezierCurve(0, new Vector2(0, 0), new Vector2(2, 4)));
        Near(new[] { Vector2.one }, YHUtils.BezierCurve(5, Vector2.one));
        // A null array gives an empty list.
        Assert.Empty(YHUtils.BezierCurveWithArray(5, null));

        // each corner becomes a curve from halfway along its incoming edge to halfway along its outgoing edge
        Vector3[] rect = { new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 2, 0), new Vector3(0, 2, 0) };
        List<Vector3> smooth = YHUtils.SmoothingPolygon2D(rect, 1f, 2, false);
        // Four corners with three points each make 12 points.
        Assert.Equal(12, smooth.Count);
        // First corner (0,0): the curve runs from (0,1), halfway up the incoming edge, to (2,0),
        // halfway along the outgoing edge. Its midpoint is 0.25·(0,1) + 0.25·(2,0) = (0.5,0.25).
        Near(new[] { new Vector2(0, 1), new Vector2(0.5f, 0.25f), new Vector2(2, 0) }, smooth.Take(3).Select(v => (Vector2)v));
        // equidistant corners shorten the longer side to the shorter one
        smooth = YHUtils.SmoothingPolygon2D(rect, 1f, 2, true);
        // Both sides are cut back to 1, so the curve runs (0,1) → (1,0) with midpoint (0.25,0.25).
        Near(new[] { new Vector2(0, 1), new Vector2(0.25f, 0.25f), new Vector2(1, 0) }, smooth.Take(3).Select(v => (Vector2)v));
    }

    [Fact]
    public void OutlinesBorderCornersAndHighlightedEdges()
    {
        Vector2[] border, uvs;
        int[] triangles;
        // The width is split evenly across the edge. Each corner gives an inner point 0.5 inside
        // (listed first) and an outer point 0.5 outside, for example (0.5,0.5) and (-0.5,-0.5).
        Assert.True(YHUtils.CalcPolygonOutlineBorder2D(Square, 1f, out border, out uvs, out triangles));
        Near(new[] {
            new Vector2(0.5f, 0.5f), new Vector2(-0.5f, -0.5f), new Vector2(1.5f, 0.5f), new Vector2(2.5f, -0.5f),
            new Vector2(1.5f, 1.5f), new Vector2(2.5f, 2.5f), new Vector2(0.5f, 1.5f), new Vector2(-0.5f, 2.5f) }, border);
        // Each pair of corners forms two triangles; the last two join corner 3 back to corner 0.
        Assert.Equal(new[] { 0, 1, 2, 1, 2, 3, 2, 3, 4, 3, 4, 5, 4, 5, 6, 5, 6, 7, 0, 1, 6, 1, 7, 6 }, triangles);
        // Inner points get v = 1 and outer points v = 0.
        Assert.Equal(new Vector2(0.5f, 1), uvs[6]);
        Assert.Equal(new Vector2(0.5f, 0), uvs[7]);
        // a point on a straight edge keeps the edge's offsets
        Assert.True(YHUtils.CalcPolygonOutlineBorder2D(new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(2, 0), new Vector2(2, 2), new Vector2(0, 2) }, 1f, out border, out uvs, out triangles));
        Near(new[] { new Vector2(1, 0.5f), new Vector2(1, -0.5f) }, border.Skip(2).Take(2));

        // with uvs along the length each edge gets its own four points
        Assert.True(YHUtils.CalcPolygonOutlineBorder2D(Square, 1f, out border, out uvs, out triangles, true));
        // Four edges with four points each make 16 points; two triangles per edge make 24 indices.
        Assert.Equal(16, border.Length);
        Assert.Equal(24, triangles.Length);
        // Along the bottom edge, u equals each point's x.
        Near(new[] { new Vector2(0.5f, 1), new Vector2(-0.5f, 0), new Vector2(1.5f, 1), new Vector2(2.5f, 0) }, uvs.Take(4));
        // Two points cannot make an outline.
        Assert.False(YHUtils.CalcPolygonOutlineBorder2D(new[] { Vector2.zero, Vector2.one }, 1f, out border, out uvs, out triangles));

        Vector3[] corners;
        YHUtils.CalcPolygonOutline(YHUtils.V2sToV3s(Square), 1f, out corners, out uvs, out triangles);
        // The first 16 points are a quad per vertex, ±1 around it; for vertex (0,0) that is
        // (-1,-1) to (-1,1).
        Near(new[] { new Vector2(-1, -1), new Vector2(1, -1), new Vector2(1, 1), new Vector2(-1, 1) }, corners.Take(4).Select(v => (Vector2)v));
        // From index 16 come the edge quads. The first spans the edge (0,0)–(2,0) from y = 1 to y
        // = -1.
        Near(new[] { new Vector2(0, 1), new Vector2(2, 1), new Vector2(0, -1), new Vector2(2, -1) }, corners.Skip(16).Take(4).Select(v => (Vector2)v));
        // The corner quads take the first 24 indices (4 × 6), so the first edge quad's triangles
        // start at index 24.
        Assert.Equal(new[] { 16, 17, 18, 17, 19, 18 }, triangles.Skip(24).Take(6));

        // light along +x: the edges facing -x get a band of the width behind them
        Vector3[] diamond = { new Vector3(1, 0, 0), new Vector3(2, 1, 0), new Vector3(1, 2, 0), new Vector3(0, 1, 0) };
        YHUtils.CalcPolygonHighlightArea(diamond, Vector2.right, 0.5f, out corners, out triangles, out uvs);
        // Only the two edges facing -x get a band: (1,2)–(0,1) and (0,1)–(1,0), each copied 0.5
        // toward -x.
        Near(new[] {
            new Vector2(0, 1), new Vector2(1, 2), new Vector2(0.5f, 2), new Vector2(-0.5f, 1),
            new Vector2(1, 0), new Vector2(0, 1), new Vector2(-0.5f, 1), new Vector2(0.5f, 0) }, corners.Select(v => (Vector2)v));
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3, 4, 5, 6, 4, 6, 7 }, triangles);
        // v is 0 on the edge itself and 1 on its shifted copy.
        Assert.Equal(new[] { 0f, 0f, 1f, 1f, 0f, 0f, 1f, 1f }, uvs.Select(uv => uv.y));
    }

    /// <summary>
    /// Hue in degrees, saturation and value in 0–1. For (0.4,0.6,0.8): v = 0.8, s = 0.4/0.8 = 0.5,
    /// and with blue the largest, h = 240 + 60·(0.4−0.6)/0.4 = 210. Grey gives hue 0 and black
    /// gives hue -1.
    /// </summary>
    [Theory]
    [InlineData(0f, 1f, 0f, 120f, 1f, 1f)]
    [InlineData(0.4f, 0.6f, 0.8f, 210f, 0.5f, 0.8f)]
    [InlineData(1f, 0f, 1f, 300f, 1f, 1f)]
    [InlineData(0.5f, 0.5f, 0.5f, 0f, 0f, 0.5f)]
    [InlineData(0f, 0f, 0f, -1f, 0f, 0f)]
    public void RGB2HSV(float r, float g, float b, float h, float s, float v)
    {
        float hh, ss, vv;
        YHUtils.RGB2HSV(new Color(r, g, b), out hh, out ss, out vv);
        Assert.Equal(h, hh, 3);
        Assert.Equal(s, ss, 4);
        Assert.Equal(v, vv, 4);
    }

    /// <summary>
    /// A hue of 390 wraps to 30, which gives (1,0.5,0). With s = 0 the result is grey at v. The
    /// alpha of 0.25 passes through unchanged.
    /// </summary>
    [Theory]
    [InlineData(390f, 1f, 1f, 1f, 0.5f, 0f)]
    [InlineData(90f, 1f, 1f, 0.5f, 1f, 0f)]
    [InlineData(150f, 1f, 1f, 0f, 1f, 0.5f)]
    [InlineData(210f, 0.5f, 0.8f, 0.4f, 0.6f, 0.8f)]
    [InlineData(270f, 1f, 1f, 0.5f, 0f, 1f)]
    [InlineData(330f, 1f, 1f, 1f, 0f, 0.5f)]
    [InlineData(45f, 0f, 0.5f, 0.5f, 0.5f, 0.5f)]
    public void HSV2RGB(float h, float s, float v, float r, float g, float b)
    {
        Color c = YHUtils.HSV2RGB(h, s, v, 0.25f);
        // The colours are compared as printed text, so float differences finer than the printed
        // precision are ignored.
        Assert.Equal(new Color(r, g, b, 0.25f).ToString(), c.ToString());
    }

    [Fact]
    public void FindsChildrenByNameNearestFirstTheirComponentsAndTheRootCanvas()
    {
        // Hierarchy: Root → A → B → Target; A → Twin; Root → Twin.
        GameObject root = new GameObject("Root");
        GameObject a = YHUtils.CreateGameObject("A", root.transform);
        GameObject deep = YHUtils.CreateGameObject("Target", YHUtils.CreateTransform("B", a.transform));
        CanvasGroup group = deep.AddComponent<CanvasGroup>();
        GameObject deepTwin = YHUtils.CreateGameObject("Twin", a.transform);
        GameObject twin = YHUtils.CreateGameObject("Twin", root.transform);

        // FindGameObjectByName looks at direct children only, so the deeper Target is not found; a
        // null root gives null.
        Assert.Same(a, YHUtils.FindGameObjectByName(root, "A"));
        Assert.Null(YHUtils.FindGameObjectByName(root, "Target"));
        Assert.Null(YHUtils.FindGameObjectByName(null, "A"));
        Assert.Same(deep, YHUtils.FindGameObjectByNameInAllChildren(root, "Target"));
        // The nearer match wins: Root's own Twin is found before A's, and searching from A finds
        // A's Twin.
        Assert.Same(twin, YHUtils.FindGameObjectByNameInAllChildren(root, "Twin"));
        Assert.Same(deepTwin, YHUtils.FindGameObjectByNameInAllChildren(a, "Twin"));
        Assert.Null(YHUtils.FindGameObjectByNameInAllChildren(root, "Missing"));

        // FindComponent searches all depths for the named child. It gives null when that child
        // lacks the component or does not exist.
        Assert.Same(group, YHUtils.FindComponent<CanvasGroup>(root, "Target"));
        Assert.Null(YHUtils.FindComponent<CanvasGroup>(root, "Twin"));
        Assert.Null(YHUtils.FindComponent<CanvasGroup>(root, "Missing"));

        Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
        // RootCanvas returns the canvas that was just created.
        Assert.Same(canvas, YHUtils.RootCanvas);
    }

    [Fact]
    public void ReadsStreamingAssetsWhoseNamesHaveSpaces()
    {
        Directory.CreateDirectory(Application.streamingAssetsPath);
        // A file name containing spaces is read as given; a missing file gives null.
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "my level 1.txt"), "spaced");

        Assert.Equal("spaced", YHUtils.ReadStreamingAssets("my level 1.txt"));
        Assert.Null(YHUtils.ReadStreamingAssets("missing level.txt"));
    }
}
