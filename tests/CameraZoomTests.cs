/*
 * Drives the camera zoom scene and checks the zoom components through the cameras they change.
 * SmoothZoom stays disabled until a zoom request turns it on. It then eases the main camera's
 * orthographic size toward the number in the InputField and switches itself off once it arrives;
 * text that is not a number leaves it off. DirectionalZoom is checked by sampling viewport corners
 * before and after a zoom and requiring them to hold still. The first checks use a fixed 10 unit
 * depth; later ones use a depth that follows a moved target.
 */
using System.Linq;
using com.cyborgAssets.camera;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>The camera zoom example: SmoothZoom, its InputField tester, DirectionalZoom.</summary>
    public class CameraZoomTests
    {
        [Fact]
        public void SmoothZoomEasesToTheInputFieldsNumberThenStops()
        {
            Play play = new Play("CameraZoom");
            Camera camera = Get<Camera>("Main Camera");
            SmoothZoom zoom = Get<SmoothZoom>("Main Camera");
            // The component is off before any request. The steps below show that a request
            // switches it on and that reaching the target switches it off again.
            Assert.False(zoom.enabled);

            play.Do("send TestSmoothZoom ZoomTo", "frames 10");
            // After 10 frames the size is strictly between the start value 5 and the target 3, so
            // the change is eased rather than a jump.
            Assert.InRange(camera.orthographicSize, 3.01f, 4.99f);
            Assert.True(zoom.enabled);
            play.Do("seconds 5");
            // After 5 seconds the ease has ended exactly on the typed value, and the component has
            // disabled itself.
            Assert.Equal(3f, camera.orthographicSize);
            Assert.False(zoom.enabled);

            // The perspective camera takes its number from the message itself and zooms its field
            // of view.
            play.Do("send \"Perspective Camera\" ZoomTo 45", "seconds 5");
            Assert.Equal(45f, Get<Camera>("Perspective Camera").fieldOfView);
        }

        [Fact]
        public void ZoomToWithTextThatIsNotANumberLogsTheParseErrorAndLeavesTheZoom()
        {
            Play play = new Play("CameraZoom");
            // The InputField text is replaced with letters before the request, so parsing the
            // number fails.
            play.Do("send ZoomInput set_text abc", "send TestSmoothZoom ZoomTo", "seconds 1");
            Assert.StartsWith("Exception: FormatException", Debug.History.Last());
            // After the logged parse error, the size is still the starting 5 and SmoothZoom was
            // never enabled.
            Assert.Equal(5f, Get<Camera>("Main Camera").orthographicSize);
            Assert.False(Get<SmoothZoom>("Main Camera").enabled);
        }

        [Fact]
        public void DirectionalZoomKeepsTheChosenEdgesWhereTheyWereAlsoAfterTheTargetsDistanceChanged()
        {
            Play play = new Play("CameraZoom");
            Camera ortho = Get<Camera>("Main Camera");
            Camera perspective = Get<Camera>("Perspective Camera");
            // These are the top left of the orthographic view and the bottom right of the
            // perspective view, both 10 units ahead; each camera's DirectionalZoom keeps its
            // corner in place.
            Vector3 topLeft = ortho.ViewportToWorldPoint(new Vector3(0, 1, 10));
            Vector3 bottomRight = perspective.ViewportToWorldPoint(new Vector3(1, 0, 10));

            play.Do("send TestSmoothZoom ZoomTo", "send \"Perspective Camera\" ZoomTo 30", "frames 20");
            Near(topLeft, ortho.ViewportToWorldPoint(new Vector3(0, 1, 10)));
            // The perspective corner is checked with a looser tolerance than the orthographic one.
            Near(bottomRight, perspective.ViewportToWorldPoint(new Vector3(1, 0, 10)), 0.002f);
            play.Do("seconds 5");
            Near(topLeft, ortho.ViewportToWorldPoint(new Vector3(0, 1, 10)));
            Near(bottomRight, perspective.ViewportToWorldPoint(new Vector3(1, 0, 10)), 0.002f);
            // Keeping a corner fixed while the view shrinks requires the camera itself to move, so
            // the main camera has left its start.
            Assert.NotEqual(new Vector3(0, 0, -10), ortho.transform.position);

            DirectionalZoom zoom = Get<DirectionalZoom>("Perspective Camera");
            zoom.targetObject = new GameObject("ZoomTarget").transform;
            // The new target sits 10 units ahead, the same depth used so far.
            zoom.targetObject.position = perspective.transform.position + new Vector3(0, 0, 10);
            zoom.autoUpdateDistance = true;
            // One frame lets the component see the target at 10 units before the target moves 10
            // units further away.
            play.Do("frames 1");
            zoom.targetObject.position += new Vector3(0, 0, 10);
            play.Do("frames 2");
            // With autoUpdateDistance on, the corner to keep is now sampled at the target's new
            // depth of 20 units.
            bottomRight = perspective.ViewportToWorldPoint(new Vector3(1, 0, 20));
            play.Do("send \"Perspective Camera\" ZoomTo 45", "seconds 5");
            Near(bottomRight, perspective.ViewportToWorldPoint(new Vector3(1, 0, 20)), 0.004f);
        }
    }
}
