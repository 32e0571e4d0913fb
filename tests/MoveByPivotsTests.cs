/*
 * Checks the move-by-pivots helpers in the MoveByPivots scene against positions worked out by hand
 * from each shape's size and scale. Pivots lists, for each pivot, the mover, getter and parent
 * mover messages together with the pivot's signs (u, v). The theory runs every row for a box, a
 * circle and a sprite. The demos test checks ladders built step on step, a ball placed on a tile
 * and a car teleported by one wheel. The last test checks the renderer snapper with and without
 * its x-only mode.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>The move-by-pivots example: the three test components, the demos and the renderer snapper.</summary>
    public class MoveByPivotsTests
    {
        static readonly (string move, string get, string withParent, float u, float v)[] Pivots =
        {
            ("TestMoveCenter", "GetCenter", "MoveCenterWithParentTo", 0, 0), ("TestMoveRightTo", "GetRightPos", "MoveRightWithParentTo", 1, 0),
            ("TestMoveLeft", "GetLeft", "MoveLeftWithParentTo", -1, 0), ("TestMoveTop", "GetTopPosition", "MoveTopWithParentTo", 0, 1),
            ("TestMoveBottom", "GetBottomPos", "MoveBottomWithParentTo", 0, -1), ("TestMoveTopRight", "GetTopRight", "MoveTopRightWithParentTo", 1, 1),
            ("TestMoveTopLeft", "GetTopLeft", "MoveTopLeftWithParentTo", -1, 1), ("TestMoveBottomRight", "GetBottomRight", "MoveBottomRightWithParentTo", 1, -1),
            ("TestMoveBottomLeft", "GetBottomLeft", "MoveBottomLeftWithParentTo", -1, -1),
        };

        /// <summary>
        /// Compares x and y only, for checks where depth is not part of the pivot.
        /// </summary>
        static void Near2D(Vector3 expected, Vector3 actual)
        {
            Near(new Vector3(expected.x, expected.y), new Vector3(actual.x, actual.y));
        }

        /// <summary>
        /// Box: size (1, 2), offset (0.5, 0), scale (2, 1): centre 1 right of the object, half size (1, 1).
        /// Circle: radius 0.5, scale 2: rim points at radius 1, corners at 45 degrees.
        /// Sprite: 200 by 100 pixels at 100 a unit: half size (1, 0.5).
        /// </summary>
        [Theory]
        [InlineData("Box", 1f, 1f, 1f, false, "size scaled = (2.00, 2.00, 0.00)", "LogSizeScaled")]
        [InlineData("Circle", 0f, 1f, 1f, true, "radius scaled = 1", "LogRadiusScaled")]
        [InlineData("Sprite", 0f, 1f, 0.5f, false, "size scaled = (2.00, 1.00, 0.20)", "LogSizeScaled")]
        public void EveryGetterAndMoverPutsThePivotOnTheTarget(string shape, float centreX, float halfX, float halfY, bool rim, string sizeLog, string logMethod)
        {
            Play play = new Play("MoveByPivots");
            Transform target = UnityStandIn.EngineLoop.FindAny(shape + "Target").transform;
            Vector3 targetStart = target.position;
            foreach (var p in Pivots)
            {
                // Edge pivots sit at the signs times the half size. A circle's corners lie on its
                // rim instead, so the diagonal is normalised: the top right of the radius 1 circle
                // is (0.707, 0.707).
                Vector2 offset = rim && p.u != 0 && p.v != 0 ? new Vector2(p.u, p.v).normalized * halfX : new Vector2(p.u * halfX, p.v * halfY);
                // Re-reads the shape's position on each call, so it follows every move. For
                // example, the box's top right is (1 + 1, 1) = (2, 1) from the object.
                Vector3 pivot() => Position(shape) + new Vector3(centreX + offset.x, offset.y);

                // The mover must put this pivot on the target's starting point.
                play.Do("send " + shape + "Test " + p.move);
                Near2D(targetStart, pivot());

                // The shape's offset from its parent, which the parent mover must keep.
                Vector3 inParent = Position(shape) - Position(shape + "Parent");
                // Centring with the parent first makes each parent move start from the same place.
                play.Do("send " + shape + "Test MoveCenterWithParentTo", "send " + shape + "Test " + p.withParent);
                Near2D(targetStart, pivot());
                Near(inParent, Position(shape) - Position(shape + "Parent"));

                // With the centre on the target's start, the target after the getter must sit one
                // pivot offset from that start. The target is moved back before the next row.
                play.Do("send " + shape + "Test TestMoveCenter", "send " + shape + "Test " + p.get);
                Near2D(targetStart + new Vector3(offset.x, offset.y), target.position);
                target.position = targetStart;
            }
            // Box size (1, 2) times scale (2, 1) logs (2, 2). The circle's 0.5 radius times 2 logs
            // 1.
            play.Do("send " + shape + "Test " + logMethod);
            Assert.Equal(sizeLog, Debug.History.Last());
        }

        [Fact]
        public void TheDemosBuildLaddersDropABallAndTeleportTheCar()
        {
            Play play = new Play("MoveByPivots");
            play.Do("send LadderDemo BuildLadderBox", "send LadderDemo BuildLadderCircle", "send LadderDemo BuildLadderSprite");
            Vector3[] steps = Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.name == "LadderStep(Clone)").Select(b => b.transform.position).ToArray();
            // The checks below take the steps as ten box steps, then ten circle steps, then ten
            // sprite steps.
            Assert.Equal(30, steps.Length);
            for (int i = 0; i < 10; i++)
            {
                // The ground's top right is (2, -5.5); each 1 by 1 step sits on the one before. The
                // circle's corners are rim points at 45 degrees, so circles climb by 0.707 a step.
                Near(new Vector3(2.5f + i, -5f + i, 0f), steps[i]);
                // 0.3536 is the per-axis corner offset of a 0.5 radius step. The first centre sits
                // one offset up and right of the corner (2, -5.5), and each further step adds two
                // offsets: the second is at (2 + 3 × 0.3536, -5.5 + 3 × 0.3536).
                float rim = Mathf.Sqrt(0.125f);
                Near(new Vector3(2f + rim * (1 + 2 * i), -5.5f + rim * (1 + 2 * i), 0f), steps[10 + i]);
                // Sprite steps match the box steps in x and y.
                Near2D(new Vector3(2.5f + i, -5f + i, 0f), steps[20 + i]);
            }

            play.Do("send FallingBallDemo CreateBall");
            CircleCollider2D ball = Get<CircleCollider2D>("Ball(Clone)");
            // The ball's bottom right rim point lies on the tile's top left. That puts the centre
            // of the 0.5 radius ball 0.354 left of and 0.354 above (5, -3.5).
            Near(Box2DMoveByPivots.GetTopLeft(Get<BoxCollider2D>("Tile")), Circle2DMoveByPivots.GetBottomRight(ball));
            Near(new Vector3(5f - 0.5f * Mathf.Sqrt(0.5f), -3.5f + 0.5f * Mathf.Sqrt(0.5f), 0f), ball.transform.position);

            // The wheel's offset from the car must be the same after the teleport, which shows the
            // whole car moved.
            Vector3 wheelInCar = Position("BackWheel") - Position("Car");
            play.Do("send TeleportCarDemo PerformTeleport");
            // The back wheel's lower left bound lands on (5, -3.5).
            Near2D(new Vector3(5f, -3.5f), Get<SpriteRenderer>("BackWheel").bounds.min);
            Near(wheelInCar, Position("BackWheel") - Position("Car"));
        }

        [Fact]
        public void RendererMoveByPivotsMonoSnapsBesideTheTargetOrAlongXOnly()
        {
            Play play = new Play("MoveByPivots");
            Bounds target = Get<MeshRenderer>("RendererTarget").bounds;
            Vector3 parentStart = Position("RendererParent");

            play.Do("send RendererMine XOnlyMoveBottomLeftToTargetBottomRight");
            // In x-only mode, the left edge meets the target's right edge to 3 decimals, and the
            // parent keeps its y and z.
            Assert.Equal(target.max.x, Get<SpriteRenderer>("RendererMine").bounds.min.x, 3);
            Assert.Equal(parentStart.y, Position("RendererParent").y);
            Assert.Equal(parentStart.z, Position("RendererParent").z);

            play.Do("send RendererMine MoveBottomLeftToTargetBottomRight");
            // The full move puts the lower left corner on the target's lower right. Afterwards the
            // snapped renderer and its parent share a position.
            Near2D(new Vector3(target.max.x, target.min.y), Get<SpriteRenderer>("RendererMine").bounds.min);
            Near(Position("RendererParent"), Position("RendererMine"));
        }
    }
}
