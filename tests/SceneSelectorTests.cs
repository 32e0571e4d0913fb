/*
 * Starts on CameraPivots and checks that the scene dropdown has one entry per build-list index and
 * that Q held with Space toggles its visibility. It then picks MoveByPivots through the dropdown
 * and checks that the active scene changed while the selector objects remained.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class SceneSelectorTests
    {
        [Fact]
        public void TheDropdownListsTheBuildListLoadsTheChosenSceneAndQWithSpaceTogglesIt()
        {
            Play play = new Play("CameraPivots");
            play.Do("frames 1");
            Dropdown dropDown = Get<Dropdown>("SceneDropdown");
            // The options are the build indices as text, "0" upward, not scene names.
            Assert.Equal(Enumerable.Range(0, SceneManager.sceneCountInBuildSettings).Select(i => i.ToString()), dropDown.options.Select(o => o.text));

            // It starts hidden in the editor; Space alone does nothing, Q held with Space shows it, again hides it.
            Assert.False(dropDown.GetComponent<Image>().enabled);
            Assert.Contains("active=False", play.Do("print Label"));
            play.Do("key Space");
            Assert.False(dropDown.GetComponent<Image>().enabled);
            play.Do("key Q+Space");
            Assert.True(dropDown.GetComponent<Image>().enabled);
            Assert.Contains("active=True", play.Do("print Arrow"));
            play.Do("key Q+Space");
            Assert.Contains("active=False", play.Do("print Label"));

            // The dropdown value is the scene's build-list index. One frame runs after LoadScene
            // before the new scene is inspected.
            play.Do("send SceneDropdown set_value " + UnityStandIn.BuildSettings.IndexOf("MoveByPivots"), "send SceneSelector LoadScene", "frames 1");
            Assert.Equal("MoveByPivots", SceneManager.GetActiveScene().name);
            Assert.NotNull(GameObject.Find("LadderDemo"));
            Assert.Null(GameObject.Find("CameraMoveTest"));
            // After the switch, the selector and its dropdown must still be found alongside the
            // new scene's objects.
            Assert.NotNull(GameObject.Find("SceneSelector"));
            Assert.NotNull(GameObject.Find("SceneDropdown"));
        }
    }
}
