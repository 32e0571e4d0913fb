/*
 * Exercises the framework's smaller parts in the Framework scene: pointer input on buttons and
 * freshly shown graphics, the URL and scrollbar helpers, the pooled sound player and its clip
 * collection, pooled particle emitters and the name list. Where it can, each test reads an effect
 * through engine objects or the log rather than a part's own fields. The scrollbar test spans two
 * further runs that share the first run's save folder. That way a value saved when one run quits
 * is read by the next run.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.com.cyborgAssets.input;
using Assets.com.cyborgAssets.ioGames.nameGenerators.nameFromList;
using Assets.com.cyborgAssets.particles.Utils;
using Assets.com.cyborgAssets.sfx.clairSystem;
using Assets.com.cyborgAssets.sfx.sfxCollections;
using Assets.com.cyborgAssets.vfx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>The framework's input, UI, sound, particle and name parts, in its example scene.</summary>
    public class FrameworkPartsTests
    {
        [Fact]
        public void TapButtonBouncesOnATouchAndEventSystemCyborgTellsUiFromGame()
        {
            Play play = new Play("Framework");
            Transform tap = Get<Transform>("TapButton");
            // Screen point (240, 360) lies over TapButton. Four frames after the touch, the bounce
            // has scaled it past 1.05, and 0.5 seconds later it is back to exactly one.
            play.Do("touch 240 360 1", "frames 4");
            Assert.True(tap.localScale.x > 1.05f);
            play.Do("seconds 0.5");
            Assert.Equal(Vector3.one, tap.localScale);

            play.Do("mouse 240 360", "frames 1");
            // The same point counts as over UI, while (540, 1000) lies on no UI object.
            Assert.True(EventSystemCyborg.IsPointerOverGameObject());
            play.Do("mouse 540 1000", "frames 1");
            Assert.False(EventSystemCyborg.IsPointerOverGameObject());
        }

        [Fact]
        public void AFreshlyShownGraphicIgnoresTapsForItsTime()
        {
            Play play = new Play("Framework");
            play.Do("mouse 840 360", "frames 1");
            // A graphic that was just shown has raycastTarget off, so a pointer over it does not
            // count as over UI.
            Assert.False(Get<Image>("GuardedImage").raycastTarget);
            Assert.False(EventSystemCyborg.IsPointerOverGameObject());
            // By 0.25 seconds the guard time has ended, and the graphic takes pointer hits again.
            play.Do("seconds 0.25");
            Assert.True(EventSystemCyborg.IsPointerOverGameObject());
        }

        [Fact]
        public void OpenTextURLOpensTheLabelsAddressAndTheScrollbarPositionIsSavedOnQuitForTheNextRun()
        {
            Play play = new Play("Framework");
            play.Do("frames 1", "send UrlLabel OpenTextURLFunction");
            // The label's text is the address passed to OpenURL, and that call is the last log
            // line.
            Assert.Equal("OpenURL: https://example.org/credits", Debug.History.Last());

            // The first new run sets the scrollbar to 0.7 and then quits, which saves the value.
            NewRun("Framework", play.SaveFolder, "frames 1", "send ScrollBar set_value 0.7");
            string output = NewRun("Framework", play.SaveFolder, "print ScrollBar m_Value", "frames 2", "print ScrollBar m_Value");
            // The next run prints 0 before its first frames and 0.7 after them, so the saved value
            // is loaded at start-up. Carriage returns are stripped, and the trailing newline in
            // the search keeps "m_Value=0" from matching the 0.7 line.
            Assert.Contains("m_Value=0\n", output.Replace("\r", ""));
            Assert.Contains("m_Value=0.7", output);
        }

        [Fact]
        public void ClaireSFXPlaysFromItsPoolKeepsTheMostImportantSoundAndTheCollectionFindsClips()
        {
            Play play = new Play("Framework");
            ClaireSFX claire = ClaireSFX.instance;
            AudioClip clip = AudioClip.Create("blip", 44100, 1, 44100, false);
            // Five plays of the same clip; afterwards every pooled source must be playing that
            // clip through the default mixer group.
            for (int i = 0; i < 5; i++) claire.PlayAudioClip(clip, 0.5f, 1f);
            Assert.All(claire.audioSourcesPool, s => Assert.True(s.isPlaying && s.clip == clip && s.outputAudioMixerGroup == claire.defaultAudioMixerGroup));

            SFXCollection2D collection = SFXCollection2D.instance;
            // Important sounds carry a priority. Priority 20 starts; 10 is refused while 20 plays
            // and its source is never started; 30 replaces the 20 and stops it.
            Assert.True(ClaireSFX.TryPlayImportantSFX(collection.highScore_moveItRight, 20));
            Assert.False(ClaireSFX.TryPlayImportantSFX(collection.newCharacter_moveItRight, 10));
            Assert.False(collection.newCharacter_moveItRight.isPlaying);
            Assert.True(ClaireSFX.TryPlayImportantSFX(collection.newCharacter_moveItRight, 30));
            Assert.False(collection.highScore_moveItRight.isPlaying);
            play.Do("seconds 1.1");
            // After 1.1 seconds even priority 1 is accepted.
            Assert.True(ClaireSFX.TryPlayImportantSFX(collection.highScore_moveItRight, 1));

            // For 7, the third staircase shot plays and the first does not.
            collection.PlayStairCaseBallReflection(7);
            Assert.True(collection.staircaseShots_moveItRight[2].isPlaying);
            Assert.False(collection.staircaseShots_moveItRight[0].isPlaying);
            // The editor helper starts the AudioSource on its own object.
            play.Do("send EditorPlayAudioSource EditorPlayAudioSourceMethod");
            Assert.True(Get<AudioSource>("EditorPlayAudioSource").isPlaying);
        }

        [Fact]
        public void EmitParticlesCyborgBurstsColouredParticlesFromItsPoolAndRecyclesItself()
        {
            Play play = new Play("Framework");
            play.Do("frames 1");
            EmitParticlesCyborg emitter = VFXParticlesManager.instance.StarCollection;
            // EmitFromPool enables a copy rather than the template itself, places the copy at the
            // given point and bursts 10 particles from it.
            emitter.EmitFromPool(new Vector3(2f, 3f, 0f));
            EmitParticlesCyborg copy = EmitParticlesCyborg.lastEnabled;
            Assert.NotSame(emitter, copy);
            Assert.Equal(10, copy.particleSystemMine.particleCount);
            Near(new Vector3(2f, 3f, 0f), copy.transform.position);

            // Emit adds 3 particles to the 10 already there. The buffer of 20 holds all 13, and
            // the newest, at index 12, has the given colour.
            copy.Emit(3, Vector3.zero, Color.red);
            ParticleSystem.Particle[] particles = new ParticleSystem.Particle[20];
            int count = copy.particleSystemMine.GetParticles(particles);
            Assert.Equal(13, count);
            Assert.Equal((Color32)Color.red, particles[12].startColor);

            // After 1.1 seconds the copy has switched itself off. The next EmitFromPool reuses
            // that same copy instead of making another one.
            play.Do("seconds 1.1");
            Assert.False(copy.gameObject.activeSelf);
            emitter.EmitFromPool(Vector3.zero);
            Assert.Same(copy, EmitParticlesCyborg.lastEnabled);
            Assert.True(copy.gameObject.activeSelf);
        }

        [Fact]
        public void NamesAreUniqueWithTheirPrefixUntilTheListIsUsedUpThenStartOver()
        {
            Play play = new Play("Framework");
            NameFromListGeneratorCyborg names = NameFromListGeneratorCyborg.instance;
            // The list holds three names, each with the AI- prefix. Three draws return each name
            // once; sorting makes the check independent of draw order.
            List<string> first = Enumerable.Range(0, 3).Select(_ => names.GetRandomUniqueString()).ToList();
            Assert.Equal(new[] { "AI-Ana", "AI-Bo", "AI-Cy" }, first.OrderBy(n => n));
            // A fourth draw finds the list used up, starts over and returns one of the three
            // names, leaving 2 in temporaryList.
            Assert.Contains(names.GetRandomUniqueString(), first);
            Assert.Equal(2, names.temporaryList.Count);
        }
    }
}
