// One short test for each job of the game, played through the example's levels.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a fresh Game, which writes its own prefs file, loads the level and runs one
/// frame, and disposing it deletes that file and sends output back to the console. Tests in the
/// assembly run one at a time because they all share EngineHost's static state.
/// </summary>
public class JobTests
{
	[Fact]
	public void FirstStartSavesTheLanguageAndLaterStartsGoStraightToScene1()
	{
		// A japanese of -1 writes an empty prefs file, so scene0 sees a first start with nothing
		// saved.
		using (Game g = new Game("scene0", -1))
		{
			string seen = g.Play("toggle on", "press startGame", "wait 0.5");
			// No load is printed in the first 0.5 seconds after startGame, but one is printed in
			// the next 0.6. That puts the switch to scene1 between 0.5 and 1.1 seconds after the
			// press.
			Assert.DoesNotContain("level scene1", seen);
			Assert.Contains("level scene1 loaded", g.Play("wait 0.6"));
			// The toggle's on state is saved as LANG_JAPANESE 1, in the stub's tab-separated line
			// of key, type letter and value.
			Assert.Contains("LANG_JAPANESE\ti\t1", g.Prefs);
			Assert.Contains("PLAY_FIRST\ts\talready", g.Prefs);
			// With PLAY_FIRST now saved, reloading scene0 skips the language screen, and scene1
			// follows within a tenth of a second.
			EngineHost.LoadLevel("scene0");
			Assert.Contains("level scene1 loaded", g.Play("wait 0.1"));
			Assert.Equal(1, Game.Get<WordData>("WordData").langJapanese);
		}
	}

	[Fact]
	public void LevelSetUpReadsTheMarkersAndPlacesTheWantedItem()
	{
		// japanese: 1 writes LANG_JAPANESE 1 and PLAY_FIRST already, so scene1 starts as a later
		// start already set to Japanese.
		using (Game g = new Game(japanese: 1))
		{
			GameController gc = g.gc;
			// Set up turns each marker in Levels.Events and Levels.Turns into one point and then
			// removes the marker objects, which the next two asserts check.
			Assert.Equal(Levels.Events.Length, gc.eventPointCount);
			Assert.Equal(Levels.Turns.Length, gc.turnPointCount);
			Assert.False(GameObject.Find("mark_evp_opening"));
			Assert.False(GameObject.Find("turn_A00060"));
			// Links are stored as indices: A00060's first two slots must equal the indices that
			// the name lookup gives for A00050 and A00070.
			int a60 = gc.turnPointIndexByName("A00060", gc.turnPointCount);
			Assert.Equal(new[] { gc.turnPointIndexByName("A00050", gc.turnPointCount), gc.turnPointIndexByName("A00070", gc.turnPointCount) },
				gc.turnPoint[a60].nextPointIndex[..2]);
			// lookingItemIdx 1, 2 or 3 picks the castanets, pencil case or recorder prefab.
			// Removing "(Clone)" leaves the prefab name as the tag. The third object with that tag
			// sits at (8, 1.5, 40), the spot CollectAll reaches with i = 2: x = 4 * 2, and z two
			// ahead of 38.
			string wanted = new[] { "", "prefab_Castana", "prefab_Pencilcase", "prefab_Recorder" }[gc.lookingItemIdx] + "(Clone)";
			Assert.Equal(new Vector3(8f, 1.5f, 40f), GameObject.FindGameObjectsWithTag(wanted.Replace("(Clone)", ""))[2].transform.position);
			Assert.True(Game.Get<GUITexture>("GuidePadLeft").enabled);
			Assert.Equal(1, Game.Get<WordData>("WordData").langJapanese);
			// The opening fade is still running after the constructor's single frame and has
			// finished after 1.1 seconds.
			Assert.False(gc.scrfadeObj.fadeFin);
			g.Play("wait 1.1");
			Assert.True(gc.scrfadeObj.fadeFin);
		}
	}

	[Fact]
	public void WindowsSlideOpenAndShutRattleAndSendTheGhost()
	{
		using (Game g = new Game())
		{
			Vector3 shut = Game.At("prefab_School_Window");
			// Tap walks to two units in front of the window, taps the screen centre and waits 0.1
			// seconds. Within a second the window slides 0.77 units along x, and a second tap
			// slides it back to where it started.
			g.Tap("prefab_School_Window");
			g.Play("wait 1");
			Assert.Equal(shut.x + 0.77f, Game.At("prefab_School_Window").x, 3);
			g.Tap("prefab_School_Window");
			g.Play("wait 1");
			Assert.Equal(shut.x, Game.At("prefab_School_Window").x, 3);
			// Tapping the teachers' window sets the ghost's appear point to ghost_teachers, and no
			// prefab_GirlPhoto_6 object is found after that.
			g.Tap("prefab_School_Window_teachers");
			Assert.Equal("ghost_teachers", g.ghost.ghostAppearPointName);
			Assert.False(GameObject.Find("prefab_GirlPhoto_6"));
			Assert.Contains("sound prefab_School_Window_DNO: windowGatagata", g.Tap("prefab_School_Window_DNO"));
			// evp_openwindowsouko opens the storeroom window. A status of 20 is the open state
			// that every window and door reaches in these tests.
			g.Step("evp_openwindowsouko");
			g.Play("wait 1");
			Assert.Equal(20, Game.Get<SchoolWindow>("prefab_School_Window_souko").windowStatus);
		}
	}

	[Fact]
	public void DoorsOpenRattleAndTheTeachersDoorOpensItsWindowLater()
	{
		using (Game g = new Game())
		{
			g.Tap("prefab_School_Door");
			g.Play("wait 1");
			Assert.Equal(20, Game.Get<SchoolDoor>("prefab_School_Door").windowStatus);
			// The teachers2 window is still shut 3.6 seconds after the door is tapped (Tap's 0.1
			// plus 3.5). Its open/close sound comes within the next 0.6 seconds, so it follows the
			// door by 3.6 to 4.2 seconds.
			g.Tap("prefab_School_Door_teachers");
			g.Play("wait 3.5");
			Assert.Equal(0, Game.Get<SchoolWindow>("prefab_School_Window_teachers2").windowStatus);
			Assert.Contains("sound prefab_School_Window_teachers2: windowOpenClose", g.Play("wait 0.6"));
			// Room2's door only rattles, like the _DNO props.
			Assert.Contains("prefab_School_Door_Room2: windowGatagata", g.Tap("prefab_School_Door_Room2"));
		}
	}

	[Fact]
	public void ToiletDoorSwingsOpenAndShut()
	{
		using (Game g = new Game())
		{
			// The toilet door swings to a yaw of 165 degrees within a second, and a second tap
			// swings it back to 90.
			g.Tap("prefab_School_ToiletDoor");
			g.Play("wait 1");
			Assert.Equal(165f, GameObject.Find("prefab_School_ToiletDoor").transform.eulerAngles.y, 2);
			g.Tap("prefab_School_ToiletDoor");
			g.Play("wait 1");
			Assert.Equal(90f, GameObject.Find("prefab_School_ToiletDoor").transform.eulerAngles.y, 2);
			Assert.Contains("windowGatagata", g.Tap("prefab_School_ToiletDoor_DNO"));
		}
	}

	[Fact]
	public void TappingTheWantedItemCollectsIt()
	{
		using (Game g = new Game())
		{
			// Standing at (0, 0, 38) puts the first item spot two units ahead. The tap at 640 360
			// is the centre of the stub's 1280 by 720 screen. The HUD prints the count found so
			// far over the private total.
			string seen = g.Play("walk 0 0 38", "tap 640 360", "wait 0.1");
			Assert.Contains("text TextItemLine: 1 / " + Game.Field(g.gc, "lookingItemCount"), seen);
			Assert.Contains("soundGetItem", seen);
			Assert.Equal(1, (int)Game.Field(g.gc, "lookingItemCountNow"));
		}
	}

	[Fact]
	public void BambooFenceFallsOnce()
	{
		using (Game g = new Game())
		{
			// The first tap drops the fence: it plays the sound, turns on gravity and sends the
			// ghost to ghost_default.
			Assert.Contains("sound prefab_bambooFence1: fenceFall", g.Tap("prefab_bambooFence1"));
			Assert.True(GameObject.Find("prefab_bambooFence1").rigidbody.useGravity);
			Assert.Equal("ghost_default", g.ghost.ghostAppearPointName);
			// Clearing the appear point first means that if it stays empty after the second tap,
			// that tap did nothing. Together with the missing sound, this shows the fence falls
			// only once.
			g.ghost.ghostAppearPointName = "";
			Assert.DoesNotContain("fenceFall", g.Tap("prefab_bambooFence1"));
			Assert.Equal("", g.ghost.ghostAppearPointName);
		}
	}

	[Fact]
	public void PaperFromTheGhostNamesTheWantedItemAndUnlocksTheEntrance()
	{
		using (Game g = new Game())
		{
			// Stepping into evp_entranceclose locks the entrance (done is true), and tapping the
			// ghost's paper clears the lock again.
			g.Step("evp_entranceclose");
			Assert.True(Game.Get<SchoolDoor>("prefab_School_Door_Entrance").done);
			g.Tap("prefab_PaperFromGhost");
			Assert.False(Game.Get<SchoolDoor>("prefab_School_Door_Entrance").done);
			// The names use the same lookingItemIdx order as the prefabs in the set-up test.
			string name = new[] { "", "Castanets", "Pencilcases", "Recorders" }[g.gc.lookingItemIdx];
			string seen = g.Play("wait 1");
			// The Text setter prints each newline as \n. The curly quotes are part of the message
			// as it is written.
			Assert.Contains("text TextAdviceLine: There is a message on the paper,\\n\\n\\n”" + name + "...Please find them all...”", seen);
			Assert.Contains("text TextItemLine: 0 / ", seen);
			// The menu's item image takes the sprite named lookingItem followed by the wanted
			// index.
			Assert.Equal("lookingItem" + g.gc.lookingItemIdx, Game.Get<UnityEngine.UI.Image>("ImageMenuItem").sprite.name);
		}
	}

	[Fact]
	public void TelephoneRingsUntilTappedThenTheOfudaFallsAndTheDoorBreaksOpen()
	{
		using (Game g = new Game())
		{
			// evp_telephoneRing_1 starts a looping ring. The tap stops it, plays deathSound1 and
			// clears the loop flag.
			Assert.Contains("sound prefab_Telephone: telephoneRing (loop)", g.Step("evp_telephoneRing_1"));
			string seen = g.Tap("prefab_Telephone");
			Assert.Contains("sound prefab_Telephone: telephoneRingStop", seen);
			Assert.Contains("sound SoundController: deathSound1", seen);
			Assert.False(Game.Get<AudioSource>("prefab_Telephone").loop);
			g.Play("wait 1");
			Assert.True(GameObject.Find("prefab_Ofuda").animation.IsPlaying("Fall"));
			// About a second after the ofuda starts falling, the starting door plays doorBreak and
			// moves to a smaller x.
			float x = Game.At("prefab_School_Door_Start").x;
			Assert.Contains("sound prefab_School_Door_Start: doorBreak", g.Play("wait 1.1"));
			Assert.True(Game.At("prefab_School_Door_Start").x < x);
			// A second tap on the silent phone does not play deathSound1 again.
			Assert.DoesNotContain("deathSound1", g.Tap("prefab_Telephone"));
		}
	}

	[Fact]
	public void TouchingTheCatTurnsItToTheItemAndEnoughTouchesMakeAFriend()
	{
		using (Game g = new Game())
		{
			PropCat cat = g.gc.catObj;
			UnityEngine.Random.seed = 3;
			g.Step("evp_cat_a");
			Game.WaitFor(cat, CAT_STATUS.CAT_STAY_TURN_180);
			// The first touch shows the hint and holds the cat in CAT_TOUCH_WAIT for under 3
			// seconds before it turns again.
			Assert.Contains("text TextAdviceLine: That Cat shows the direction of the item.", g.Tap("prefab_Cat"));
			Assert.Equal((int)CAT_STATUS.CAT_TOUCH_WAIT, cat.stateCat);
			g.Play("wait 3");
			Assert.Equal((int)CAT_STATUS.CAT_STAY_TURN_180, cat.stateCat);
			Game.WaitFor(cat, CAT_STATUS.CAT_STAY_TURN_180);
			// The second touch shows no hint and brings catTouchCount to 2.
			Assert.DoesNotContain("TextAdviceLine", g.Tap("prefab_Cat"));
			Assert.Equal(2, cat.catTouchCount);
			// A friend waits at the point nearest the player instead of roaming on.
			g.Play("walk 4 0 -18");
			Game.WaitFor(cat, CAT_STATUS.CAT_TURN_POINT_WAIT);
			// With the player at (4, 0, -18), the cat stops at (4, 0, -20).
			Game.Near(new Vector3(4f, 0f, -20f), cat.transform.position);
		}
	}

	[Fact]
	public void SteppingIntoAnEventPointRunsItsEvent()
	{
		using (Game g = new Game())
		{
			// Step walks to x = 10 times the point's index in Levels.Events, then waits 0.2
			// seconds. At 1/30 of a second per frame that is six frames, which is enough for the
			// check that runs every fifth frame.
			Assert.Contains("text TextAdviceLine: Touch that paper.", g.Step("evp_opentext"));
			Assert.True(g.gc.eventPoint[g.Event("evp_opentext")].done);
			// evp_trial shows the free-version notice and puts the ghost in status 90.
			Assert.Contains("text TextAdviceLine: This is FREE Version.", g.Step("evp_trial"));
			Assert.Equal(90, g.ghost.ghostStatus);
		}
	}

	[Fact]
	public void GhostFollowsItsRouteAndCatchesThePlayer()
	{
		using (Game g = new Game())
		{
			GameObject run = GameObject.Find("GhostGirlRun");
			// resp_beforesouko runs first, then evp_teacherstandfall places the ghost at
			// ghost_secondmeet (140, 0, 8). There she is sitting, at scale 1.2, playing the first
			// flash.
			g.Step("resp_beforesouko");
			g.Step("evp_teacherstandfall");
			Assert.Equal("ghost_secondmeet", g.ghost.ghostAppearPointName);
			Assert.Equal(new Vector3(140f, 0f, 8f), run.transform.position);
			Assert.Equal("meshGhostSit", run.GetComponent<MeshFilter>().mesh.name);
			Assert.Equal(1.2f, run.transform.localScale.x, 3);
			Assert.True(run.animation.IsPlaying("Ghost_Alpha_Flash_1"));
			// After 3.1 seconds she has moved six units along x, with the scal mesh, a scale of
			// 0.8 and the second flash.
			g.Play("wait 3.1");
			Assert.Equal(new Vector3(146f, 0f, 8f), run.transform.position);
			Assert.Equal("meshGhostScal", run.GetComponent<MeshFilter>().mesh.name);
			Assert.Equal(0.8f, run.transform.localScale.x, 3);
			Assert.True(run.animation.IsPlaying("Ghost_Alpha_Flash_2"));
			// The player at (146, 0, 8.5) is half a unit from her, and 1.6 seconds there gives
			// status 92.
			g.Play("walk 146 0 8.5", "wait 1.6");
			Assert.Equal(92, g.ghost.ghostStatus);
			g.Play("wait 4.5");
			// Within 4.5 more seconds the catch ends: the player is at (200, 0.5, 0) and the ghost
			// is parked at (0, 0, 200).
			Assert.Equal(new Vector3(200f, 0.5f, 0f), Game.At("Player"));
			Assert.Equal(new Vector3(0f, 0f, 200f), run.transform.position);
		}
	}

	[Fact]
	public void CatRoamsTurnsAtAClosedDoorAndParksAtADeadEnd()
	{
		using (Game g = new Game())
		{
			PropCat cat = g.gc.catObj;
			UnityEngine.Random.seed = 1;
			g.Step("evp_cat_a");
			// The cat goes straight and turns back between x 9 and 10 while the door is shut.
			Game.WaitFor(cat, CAT_STATUS.CAT_GO_STRAIGHT_TURN_180);
			Assert.InRange(cat.transform.position.x, 9f, 10f);
			// Once the door has been open for 0.8 seconds, the cat is back in CAT_GO_STRAIGHT_OK.
			g.Tap("prefab_School_Door");
			g.Play("wait 0.8");
			Assert.Equal((int)CAT_STATUS.CAT_GO_STRAIGHT_OK, cat.stateCat);
			// evp_catlast sends the cat to a dead end, and within 8 seconds it stays at (4, 0,
			// -60).
			g.Step("evp_catlast");
			g.Play("wait 8");
			Assert.Equal((int)CAT_STATUS.CAT_STAY_WAIT, cat.stateCat);
			Game.Near(new Vector3(4f, 0f, -60f), cat.transform.position);
		}
	}

	[Fact]
	public void PlayerHeadLowersTheCameraInALowRoomAndRaisesItAfter()
	{
		using (Game g = new Game())
		{
			// At z 60 the camera's local height drops to 1.3 at once, then eases to 0.9 within a
			// second.
			g.Play("walk 0 0 60");
			float lowered = GameObject.Find("Main Camera").transform.localPosition.y;
			Assert.Equal(1.3f, lowered, 3);
			g.Play("wait 1");
			Assert.Equal(0.9f, GameObject.Find("Main Camera").transform.localPosition.y, 3);
			// Frames twice as often as physics steps: the camera holds still between them.
			EngineHost.frameTime = 1f / 60f;
			for (int i = 0; i < 4; i++)
			{
				g.Play("wait 0.01");
				Assert.Equal(0.9f, GameObject.Find("Main Camera").transform.localPosition.y, 3);
			}
			// Walking on to z 80, still at 1/60 of a second per frame, brings the height back up
			// to 1.5 within a second.
			g.Play("walk 0 0 80", "wait 1");
			Assert.Equal(1.5f, GameObject.Find("Main Camera").transform.localPosition.y, 3);
		}
	}

	[Fact]
	public void MenuPausesShowsTheBannerAndAppliesTheLanguageOnClose()
	{
		using (Game g = new Game())
		{
			// Escape opens the menu canvas, shows the banner, loops the menu sound and sets
			// timeScale to 0, which pauses time and Invoke delays.
			string seen = g.Play("key escape");
			Assert.Contains("canvas CanvasMenuWindow shown", seen);
			Assert.Contains("banner shown", seen);
			Assert.Contains("sound SoundControllerMenu: soundMenu (loop)", seen);
			Assert.Equal(0f, Time.timeScale);
			// The prefs hold LANG_JAPANESE 0, so the toggle starts off.
			Assert.False(Game.Get<UnityEngine.UI.Toggle>("ToggleJapanese").isOn);
			g.Play("press openAboutWindow");
			Assert.True(Game.Get<Canvas>("CanvasAbout").enabled);
			g.Play("press closeAboutWindow", "toggle on");
			// Closing the menu hides the banner, sets timeScale back to 1 and only then applies
			// the toggled language as 1.
			seen = g.Play("press closeMenuWindow");
			Assert.Contains("banner hidden", seen);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(1, Game.Get<WordData>("WordData").langJapanese);
			g.Play("press showGuiGuide");
			Assert.False(Game.Get<GUITexture>("GuidePadRight").enabled);
			// The quit interstitial shows between 1.9 and 2.1 seconds after the press, and the
			// stub's Quit prints "game quit" within the next second.
			seen = g.Play("press quitGame", "wait 1.9");
			Assert.DoesNotContain("interstitial shown", seen);
			Assert.Contains("interstitial shown", g.Play("wait 0.2"));
			Assert.Contains("game quit", g.Play("wait 1"));
			// The stub's Quit saves PlayerPrefs before quitting, so the language chosen in the
			// menu is in the file.
			Assert.Contains("LANG_JAPANESE\ti\t1", g.Prefs);
		}
	}

	[Fact]
	public void AllItemsAndTheLockedEntranceStartTheEnding()
	{
		using (Game g = new Game())
		{
			// CollectAll taps the nine spots at x = 0, 4, ..., 32 from z 38.
			g.CollectAll();
			g.Step("evp_entranceclose");
			// With every item found, tapping the locked entrance starts the ending: ghost status
			// 98, and the last ghost boy raised to y 1.5.
			string seen = g.Tap("prefab_School_Door_Entrance");
			Assert.Equal(98, g.ghost.ghostStatus);
			Assert.Equal(1.5f, Game.At("prefab_GhostBoy_Last").y, 1);
			Assert.Contains("sound SoundControllerBGM: tinnitus6", g.Play("wait 1"));
			g.Play("wait 4");
			// The fade is still running 5.1 seconds after the tap.
			Assert.False(g.gc.scrfadeObj.fadeFin);
			// Counting the tap's 0.1 seconds, scene2 loads between 13.9 and 14.2 seconds after the
			// tap.
			Assert.DoesNotContain("scene2", g.Play("wait 8.8"));
			Assert.Contains("level scene2 loaded", g.Play("wait 0.3"));
		}
	}

	[Fact]
	public void AmbientSoundRampsAndPlaysTinnitusClips()
	{
		using (Game g = new Game())
		{
			SoundControllerBGM bgm = Game.Get<SoundControllerBGM>("SoundControllerBGM");
			AudioSource source = Game.Get<AudioSource>("SoundControllerBGM");
			// Within 5.2 seconds of evp_opening a tinnitus clip has played, statusBGM is 5 and the
			// volume keeps rising.
			string seen = g.Step("evp_opening") + g.Play("wait 5");
			Assert.Contains("sound SoundControllerBGM: tinnitus", seen);
			Assert.Equal(5, bgm.statusBGM);
			float volume = source.volume;
			g.Play("wait 1");
			Assert.True(source.volume > volume);
			// bgmMute sets the volume to 0.01 and bgmStop sets statusBGM back to 0.
			bgm.bgmMute();
			Assert.Equal(0.01f, source.volume);
			bgm.bgmStop();
			Assert.Equal(0, bgm.statusBGM);
		}
	}

	[Fact]
	public void HintTextFadesAfterItsTimeAndTheItemHudShowsAndHides()
	{
		using (Game g = new Game())
		{
			TextAdvice advice = Game.Get<TextAdvice>("TextAdvice");
			// textAdv shows the line and plays Text_FadeIn. Once its 1 second has passed,
			// Text_FadeOut is playing.
			Assert.Contains("text TextAdviceLine: hello", g.Play("walk 0 0 0") + Game.Printing(() => advice.textAdv("hello", 1f)));
			Assert.True(advice.animation.IsPlaying("Text_FadeIn"));
			g.Play("wait 1.1");
			Assert.True(advice.animation.IsPlaying("Text_FadeOut"));
			advice.eraseTextAdv();
			Assert.Equal("", Game.Get<UnityEngine.UI.Text>("TextAdviceLine").text);
			ItemInfo info = Game.Get<ItemInfo>("ItemInfo");
			// The arguments are count found, total and sprite index: (2, 5, 3) gives "2 / 5" and
			// the sprite item3.
			info.itemInfoChange(2, 5, 3);
			Assert.Equal("2 / 5", Game.Get<UnityEngine.UI.Text>("TextItemLine").text);
			Assert.Equal("item3", Game.Get<UnityEngine.UI.Image>("ImageItemLine").sprite.name);
			info.eraseItemInfo();
			Assert.False(Game.Get<Canvas>("CanvasItemInfo").enabled);
		}
	}

	[Fact]
	public void InterstitialShowsOnlyWhenLoaded()
	{
		using (Game g = new Game())
		{
			AdMobController ads = Game.Get<AdMobController>("AdMobController");
			// A show uses up the loaded ad, so a second show prints nothing until
			// RequestInterstitial loads another.
			Assert.Contains("interstitial shown", Game.Printing(ads.ShowInterstitial));
			Assert.DoesNotContain("interstitial shown", Game.Printing(ads.ShowInterstitial));
			ads.RequestInterstitial();
			Assert.Contains("interstitial shown", Game.Printing(ads.ShowInterstitial));
		}
	}

	[Fact]
	public void EndingScreenFadesInStartsTheSoundAndRestartsOrQuits()
	{
		using (Game g = new Game("scene2"))
		{
			// scene2 shows the banner during the constructor's first frame.
			Assert.Contains("banner shown", g.Printed);
			SoundControllerBGM bgm = Game.Get<SoundControllerBGM>("SoundControllerBGM");
			// The ambient sound stays stopped until the 1.1-second fade-in has run.
			Assert.Equal(0, bgm.statusBGM);
			g.Play("wait 1.1");
			Assert.NotEqual(0, bgm.statusBGM);
			string seen = g.Play("press restartGame", "wait 2.1");
			// The banner hides, the interstitial shows and scene1 loads, in that order, within 2.1
			// seconds. Carriage returns are removed so the check holds with either line ending.
			Assert.Contains("banner hidden\ninterstitial shown\nlevel scene1 loaded", seen.Replace("\r", ""));
			EngineHost.LoadLevel("scene2");
			// Quitting from the ending screen has the same timing as quitting from the menu.
			seen = g.Play("press quitGame", "wait 1.9");
			Assert.DoesNotContain("interstitial", seen);
			Assert.Contains("interstitial shown", g.Play("wait 0.2"));
			Assert.Contains("game quit", g.Play("wait 1"));
		}
	}

	[Fact]
	public void PropsHideAtStartAndAppearOnRequest()
	{
		using (Game g = new Game())
		{
			// Hidden props wait at y -998.5 until their event raises them to 1.5.
			Assert.Equal(-998.5f, Game.At("prefab_School_Moji_Goback").y, 1);
			g.Step("evp_blackBoard_Goback");
			Assert.Equal(1.5f, Game.At("prefab_School_Moji_Goback").y, 1);
			g.Step("evp_opening");
			Assert.Equal(1.5f, Game.At("prefab_Title_Nekomie").y, 1);
			PropGhostGirl girl = Game.Get<PropGhostGirl>("prefab_GhostGirl");
			girl.appear = true;
			girl.eraseAfterAnime = true;
			girl.animation.Play("GhostGirlAppear");
			// With the player at (152, 0, 10), the girl faces a yaw of about 180 after 0.5
			// seconds. Because eraseAfterAnime is set, she is gone 0.6 seconds later.
			g.Play("walk 152 0 10", "wait 0.5");
			Assert.InRange(GameObject.Find("prefab_GhostGirl").transform.eulerAngles.y, 179f, 181f);
			g.Play("wait 0.6");
			Assert.False(GameObject.Find("prefab_GhostGirl"));
			PropGhostGirlFace face = g.gc.gfaceObj;
			// Setting appear raises the face to y 1.5. Within a second it clears appear and drops
			// back to -998.5.
			face.appear = true;
			g.Play("wait 0.1");
			Assert.Equal(1.5f, face.transform.position.y, 1);
			g.Play("wait 1");
			Assert.False(face.appear);
			Assert.Equal(-998.5f, face.transform.position.y, 1);
			// evp_bucketfalling_1 plays bucketFall and moves the bucket off x 84.
			Assert.Contains("sound prefab_Bucket_Falling: bucketFall", g.Step("evp_bucketfalling_1"));
			Assert.NotEqual(84f, Game.At("prefab_Bucket_Falling").x);
		}
	}

	[Fact]
	public void WordsComeInEnglishOrJapanese()
	{
		using (Game g = new Game())
		{
			WordData words = Game.Get<WordData>("WordData");
			Assert.Equal("This is the wrong item.", words.wordLine(5));
			words.langJapanese = 1;
			Assert.Equal("そのアイテムは ちがう。", words.wordLine(5));
			// Indices -1, 16 and 19 give null rather than a line.
			Assert.Null(words.wordLine(-1));
			Assert.Null(words.wordLine(16));
			Assert.Null(words.wordLine(19));
		}
	}
}
