/*
 * Exercises the sound system. AudioPlayers pooled under SoundContainer run an
 * attack-decay-sustain-release envelope, and a louder sound ducks a quieter one. Background music
 * fades in and cross-fades across two speakers. BGM_Magic computes the beat grid and length of a
 * clip, and envelope settings are converted into sample counts. Players returns the pooled players
 * in hierarchy order, and the first test relies on the first free player taking the first sound
 * and the second taking the next. Envelope timing is checked by stepping the engine one frame at a
 * time.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using SerializableClasses;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SoundTests
    {
        private static AudioPlayer[] Players()
        {
            return Play.Find("SoundContainer").GetComponentsInChildren<AudioPlayer>();
        }

        [Fact]
        public void ActionSoundRunsItsEnvelopeOnAFreePlayerAndALouderSoundDucksIt()
        {
            Play.Start();
            // The press at (0, 0), two seconds in, starts the "commit" sound on the first player.
            Play.Run("wait 2", "press 0 0");
            AudioPlayer commit = Players()[0];
            Assert.Equal("commit", commit.activePackage.label);
            List<PLAYSTATE> phases = new List<PLAYSTATE> { commit.playState };
            int decayFrames = 0;

            SFX_Container explosion = Play.Find("SoundContainer").GetComponentsInChildren<SFX_Container>().Single(c => c.label == "explosion");
            // The ant clip gets a 20 ms attack, a 1 s decay to sustain 0 and a 100 ms release.
            explosion.clips.Single(c => c.label == "ant").envelope = new EnvelopeValues { attackInMS = 20, decayInMS = 1000, sustainLvl = 0, releaseInMS = 100 };
            SoundContainer.playAudioClip(SOUND_TYPE.SFX, "explosion", "ant");
            Assert.Equal("ant", Players()[1].activePackage.label);
            // Starting the louder sound marks commit as GETS_DUCKED at once.
            Assert.Equal(DUCKSTATE.GETS_DUCKED, commit.duckingState);
            Play.Run("release 0 0");
            Assert.Equal(DUCKSTATE.GETS_DUCKED, commit.duckingState);
            EngineHost.Step(EngineHost.FrameTime);
            // It becomes IS_DUCKED only after the next frame step, not on the release.
            Assert.Equal(DUCKSTATE.IS_DUCKED, commit.duckingState);

            // Steps up to 60 frames until commit goes INACTIVE, recording each new phase and
            // counting frames spent in DECAY.
            for (int frame = 0; frame < 60 && commit.playState != PLAYSTATE.INACTIVE; frame++)
            {
                if (phases.Last() != commit.playState) phases.Add(commit.playState);
                if (commit.playState == PLAYSTATE.DECAY) decayFrames++;
                EngineHost.Step(EngineHost.FrameTime);
            }
            phases.Add(commit.playState);
            Assert.Equal(new[] { PLAYSTATE.ATTACK, PLAYSTATE.DECAY, PLAYSTATE.SUSTAIN, PLAYSTATE.RELEASE, PLAYSTATE.INACTIVE }, phases);
            // The decay lasted 5 to 7 frames.
            Assert.InRange(decayFrames, 5, 7);
            Assert.Null(commit.activePackage);

            Play.Run("wait 0.1");
            // An unknown clip name returns 0, starts no player and logs a warning that quotes the
            // name.
            Assert.Equal(0f, SoundContainer.playAudioClip(SOUND_TYPE.SFX, "touch", "unknown"));
            Assert.All(Players(), p => Assert.Null(p.activePackage));
            Assert.Contains(EngineHost.Log, line => line.StartsWith("Warning:") && line.Contains("'unknown'"));
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void MusicFadesInCrossFadesBeforeItsEndAndALouderSoundDucksIt()
        {
            Play.Start();
            GameObject scene = Build.Obj("SoundScene");
            // Starter plays "title" in the new scene, and Tester makes a click at (6, 3) play the
            // explosion/ant sound.
            Music.Starter(scene, "title");
            Music.Tester(scene, 6, 3, "explosion", "ant");
            Play.Run("wait 0.5");
            // Speaker2 carries the first pass of the music; Speaker1 stays silent until the
            // cross-fade.
            AudioSource first = Play.Find<AudioSource>("Speaker2");
            AudioSource second = Play.Find<AudioSource>("Speaker1");
            Ducker ducker = Play.Find<Ducker>("Speaker2");
            Assert.True(first.isPlaying);
            Assert.Equal("bgm_title", first.clip.name);
            // Half a second in, the fade-in has reached only 0.1–0.4.
            Assert.InRange(first.volume, 0.1f, 0.4f);
            Assert.False(second.isPlaying);

            Play.Run("click 6 3", "wait 0.1");
            Assert.Contains(Players(), p => p.activePackage != null && p.activePackage.label == "ant");
            Assert.Equal(DUCKSTATE.IS_DUCKED, ducker.duckingState);
            Play.Run("wait 1");
            // The duck is on 0.1 s after the click and over within a second.
            Assert.Equal(DUCKSTATE.INACTIVE, ducker.duckingState);

            Play.Run("wait 1");
            Assert.Equal(1f, first.volume);
            Play.Run("wait 12");
            // About 14.6 s in, both speakers play: the first is fading out (0.5–0.9) and the
            // second fading in (0.1–0.5).
            Assert.True(first.isPlaying && second.isPlaying);
            Assert.InRange(first.volume, 0.5f, 0.9f);
            Assert.InRange(second.volume, 0.1f, 0.5f);
            Play.Run("wait 2");
            Assert.False(first.isPlaying);
            Assert.Equal(1f, second.volume);
            // Two seconds later the first has stopped and the second plays the same clip at full
            // volume, so the music continues on the other speaker.
            Assert.Equal("bgm_title", second.clip.name);
            Assert.Empty(EngineHost.Exceptions);
        }

        [Fact]
        public void BeatGridIsOneMeasureTimesGridSizeAndLengthIsMeasuresTimesOneMeasure()
        {
            BGM_Handling.BGM_Magic fourFour = new BGM_Handling.BGM_Magic(new BGM_Clip { bpm = 120, taktart = new[] { 4, 4 }, takte = 8, gridSize = 1 });
            // At 120 bpm in 4/4 a quarter lasts 0.5 s, so a measure is 4 × 0.5 = 2 s; gridSize 1
            // gives a 2 s grid, and 8 measures give 16 s.
            Assert.Equal(2f, fourFour.getGrid(), 4);
            Assert.Equal(16f, fourFour.getLength(), 4);

            BGM_Handling.BGM_Magic sixEight = new BGM_Handling.BGM_Magic(new BGM_Clip { bpm = 100, taktart = new[] { 6, 8 }, takte = 5, gridSize = 2 });
            // In 6/8 at 100 bpm the six eighths equal 3 quarters of 0.6 s, a 1.8 s measure;
            // gridSize 2 gives 3.6 s, and 5 measures give 9 s.
            Assert.Equal(3.6f, sixEight.getGrid(), 4);
            Assert.Equal(9f, sixEight.getLength(), 4);
        }

        [Fact]
        public void EnvelopeMillisecondsAndLengthBecomeSamplesAtTheOutputRate()
        {
            Play.Start();
            SFX_Container touch = Play.Find<SFX_Container>("SFX_touch");
            touch.clips[0].envelope = new EnvelopeValues { attackInMS = 10, decayInMS = 25, sustainLvl = 0.5f, releaseInMS = 125 };
            touch.clips[0].lengthInSec = 0.25f;

            // The changed clip yields exactly one package under the "commit" label.
            SoundPackage package = touch.getPackages("commit").Single();
            int rate = AudioSettings.outputSampleRate;
            // Milliseconds become samples in integer arithmetic, truncating: at 44100 Hz, 25 ms is
            // 25 × 44100 / 1000 = 1102, not 1102.5.
            Assert.Equal(10 * rate / 1000, package.envelope.attack);
            Assert.Equal(25 * rate / 1000, package.envelope.decay);
            Assert.Equal(0.5f, package.envelope.sustain);
            Assert.Equal(125 * rate / 1000, package.envelope.release);
            // The length is seconds times rate, so 0.25 s at 48000 Hz is 12000 samples.
            Assert.Equal(0.25f * rate, package.length);
        }
    }
}
