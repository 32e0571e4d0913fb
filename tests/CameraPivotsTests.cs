/*
 * Checks the camera pivot example against a hand-worked model of the view. Expected turns a
 * pivot's signs (u, v) into the world point on the plane 10 units in front of the camera, and each
 * test compares scene objects or the camera with that point. StayAt pairs each StayAt object name
 * with its signs. Its order is also the order that keys 1 to 8 select, so the keys test indexes it
 * by key minus one. The camera mover test runs each pivot move twice, once moving the camera and
 * once moving its rig, and checks which transform stayed put.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>The camera pivots example: StayAt*, the pivot probe, the camera mover.</summary>
    public class CameraPivotsTests
    {
        /// <summary>
        /// Signs for each edge pivot: u runs from -1 at the left to 1 at the right, and v from -1
        /// at the bottom to 1 at the top. The centre (0, 0) is not in this table; key 9 covers it
        /// instead.
        /// </summary>
        static readonly (string name, float u, float v)[] StayAt =
        {
            ("StayAtTopLeft", -1, 1), ("StayAtTopCenter", 0, 1), ("StayAtTopRight", 1, 1), ("StayAtRightCenter", 1, 0),
            ("StayAtBottomRight", 1, -1), ("StayAtBottomCenter", 0, -1), ("StayAtBottomLeft", -1, -1), ("StayAtLeftCenter", -1, 0),
        };

        /// <summary>The view's point at (u, v) in [-1, 1] on the plane 10 units in front of the camera, worked out by hand.</summary>
        static Vector3 Expected(Vector3 cameraPosition, float halfHeight, float u, float v)
        {
            // The view is 1080 by 1920, so the half width is 0.5625 of the half height. For the 60
            // degree perspective view at 10 units, a half height of 5.774 gives a half width of
            // 3.248.
            float halfWidth = halfHeight * 1080f / 1920f;
            return cameraPosition + new Vector3(u * halfWidth, v * halfHeight, 10f);
        }

        /// <summary>
        /// Both scenes hold the same StayAt objects and differ only in projection; the flag picks
        /// the half height formula.
        /// </summary>
        [Theory]
        [InlineData("CameraPivots", false)]
        [InlineData("CameraPivots2D", true)]
        public void StayAtKeepsEachObjectOnItsPivotWhileTheCameraMovesAndZooms(string scene, bool orthographic)
        {
            Play play = new Play(scene);
            play.Do("frames 1");
            // An orthographic size is the half height itself, so 5. A 60 degree field of view
            // gives 10 × tan 30 = 5.774 on the 10 unit plane.
            float halfHeight = orthographic ? 5f : 10f * Mathf.Tan(30f * Mathf.Deg2Rad);
            foreach (var p in StayAt) Near(Expected(new Vector3(0, 0, -10), halfHeight, p.u, p.v), Position(p.name));

            // The move and the zoom are sent together. After 5 seconds the view centre sits on the
            // target, which the checks below place at camera position (3, 2, -10).
            play.Do("send CameraMoveTest TestMoveCenter", "send \"Main Camera\" ZoomTo " + (orthographic ? "2" : "30"), "seconds 5");
            Camera camera = Get<Camera>("Main Camera");
            // The zoom must land exactly on the requested value, not just near it.
            Assert.Equal(orthographic ? 2f : 30f, orthographic ? camera.orthographicSize : camera.fieldOfView);
            // A 30 degree field of view halves to 15 degrees, so the half height at 10 units
            // becomes 10 × tan 15 = 2.679.
            halfHeight = orthographic ? 2f : 10f * Mathf.Tan(15f * Mathf.Deg2Rad);
            foreach (var p in StayAt) Near(Expected(new Vector3(3, 2, -10), halfHeight, p.u, p.v), Position(p.name));
        }

        [Fact]
        public void KeysOneToNinePutTheMarkerOnEachPivotAndGetSizeLogsTheViewSize()
        {
            Play play = new Play("CameraPivots");
            float halfHeight = 10f * Mathf.Tan(30f * Mathf.Deg2Rad);
            // Each key from 1 to 8 must put the marker X on the matching StayAt pivot of the
            // unmoved camera.
            for (int key = 1; key <= 8; key++)
            {
                play.Do("key " + key);
                var p = StayAt[key - 1];
                Near(Expected(new Vector3(0, 0, -10), halfHeight, p.u, p.v), Position("X"));
            }
            // Key 9 is the view centre, which on the plane z = 0 is the origin.
            play.Do("key 9");
            Near(new Vector3(0, 0, 0), Position("X"));

            play.Do("send CameraPivotsTest GetSize");
            // The log gives the full view size at 10 units: width 2 × 3.248 = 6.50 and height 2 ×
            // 5.774 = 11.55, both rounded to two decimals.
            Assert.Equal("camera size = (6.50, 11.55)", Debug.History.Last());
        }

        [Fact]
        public void CameraMoveTestPutsEachPivotOfTheViewOnTheTargetMovingTheCameraOrItsRig()
        {
            Play play = new Play("CameraPivots");
            (string move, string withParent, float u, float v)[] moves =
            {
                ("TestMoveCenter", "MoveCenterWithParentTo", 0, 0), ("TestMoveRightTo", "MoveRightWithParentTo", 1, 0),
                ("TestMoveLeft", "MoveLeftWithParentTo", -1, 0), ("TestMoveTop", "MoveTopWithParentTo", 0, 1),
                ("TestMoveBottom", "MoveBottomWithParentTo", 0, -1), ("TestMoveTopRight", "MoveTopRightWithParentTo", 1, 1),
                ("TestMoveTopLeft", "MoveTopLeftWithParentTo", -1, 1), ("TestMoveBottomRight", "MoveBottomRightWithParentTo", 1, -1),
                ("TestMoveBottomLeft", "MoveBottomLeftWithParentTo", -1, -1),
            };
            float halfHeight = 10f * Mathf.Tan(30f * Mathf.Deg2Rad);
            Vector3 target = Position("Target");
            foreach (var m in moves)
            {
                // The plain moves shift the camera alone, so the rig's position from before each
                // move must still hold after it.
                Vector3 rigBefore = Position("CameraRig");
                play.Do("send CameraMoveTest " + m.move);
                // Expected is built from the camera's new position, so this checks that the chosen
                // pivot of the moved view lies on Target.
                Near(target, Expected(Position("Main Camera"), halfHeight, m.u, m.v));
                Near(rigBefore, Position("CameraRig"));

                // Records the camera's offset inside its rig. A rig move must place the view by
                // moving the parent and leave this offset unchanged.
                Vector3 cameraInRig = Get<Camera>("Main Camera").transform.localPosition;
                // MoveCenterWithParentTo runs first so that each parent move starts from a view
                // already centred on the target.
                play.Do("send CameraMoveTest MoveCenterWithParentTo", "send CameraMoveTest " + m.withParent);
                Near(target, Expected(Position("Main Camera"), halfHeight, m.u, m.v));
                Near(cameraInRig, Get<Camera>("Main Camera").transform.localPosition);
            }
        }
    }
}
