// The rules, branches and error paths that the jobs rest on.
using System;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void EventPointBoxHasStrictFacesAndFacingWrapsAround()
	{
		using (Game g = new Game())
		{
			int open = g.Event("evp_opentext");
			// evp_opentext's box stops strictly short of x 42: standing at 42 does nothing, while
			// 41.9 runs the event.
			g.Play("walk 42 0 0", "wait 0.2");
			Assert.False(g.gc.eventPoint[open].done);
			g.Play("walk 41.9 0 0", "wait 0.2");
			Assert.True(g.gc.eventPoint[open].done);

			int look = g.Event("evp_lookphoto");
			// evp_lookphoto also needs a facing. Once its angle is set to a yaw of 10, 300 is 70
			// degrees away and fails, while 350 is 20 degrees away across the 0/360 wrap and
			// passes.
			g.Step("evp_lookphoto", 0f);
			Assert.False(g.gc.eventPoint[look].done);
			g.gc.eventPoint[look].angleEventPoint = new Vector3(0f, 10f, 0f);
			g.Step("evp_lookphoto", 300f);
			Assert.False(g.gc.eventPoint[look].done);
			g.Step("evp_lookphoto", 350f);
			Assert.True(g.gc.eventPoint[look].done);
		}
	}

	[Fact]
	public void EventPointCooldownRepeatsAndTheSamePointNotTwiceRunning()
	{
		using (Game g = new Game())
		{
			int close = g.Event("evp_entranceclose");
			// The first run of evp_entranceclose sets repeatCount to 1. Leaving and coming
			// straight back does not run it again.
			g.Step("evp_entranceclose");
			Assert.Equal(1, g.gc.eventPoint[close].repeatCount);
			g.Step("evp_opentext");
			g.Step("evp_entranceclose");
			Assert.Equal(1, g.gc.eventPoint[close].repeatCount);
			// About 5 seconds later the count is back to 0, and done stays true.
			g.Play("wait 5");
			Assert.Equal(0, g.gc.eventPoint[close].repeatCount);
			Assert.True(g.gc.eventPoint[close].done);

			// Staying inside evp_window_gata1 does not rattle again. Only after another point,
			// evp_opening, has run and 5 seconds have passed does stepping back in rattle again
			// and set repeatCount to -1.
			Assert.Contains("windowGatagata", g.Step("evp_window_gata1"));
			g.Play("wait 1");
			Assert.DoesNotContain("windowGatagata", g.Play("wait 5"));
			g.Step("evp_opening");
			g.Play("wait 5");
			Assert.Contains("windowGatagata", g.Step("evp_window_gata1"));
			Assert.Equal(-1, g.gc.eventPoint[g.Event("evp_window_gata1")].repeatCount);
		}
	}

	[Fact]
	public void EventPointRelaysForbiddenNamesAndChance()
	{
		using (Game g = new Game())
		{
			int turn = g.Event("evp_phototurn");
			// evp_phototurn waits for evp_lookphoto, done here facing 90. After that it runs and
			// sends the ghost to ghost_firstmeet.
			g.Step("evp_phototurn");
			Assert.False(g.gc.eventPoint[turn].done);
			g.Step("evp_lookphoto", 90f);
			g.Step("evp_phototurn");
			Assert.True(g.gc.eventPoint[turn].done);
			Assert.Equal("ghost_firstmeet", g.ghost.ghostAppearPointName);

			// Once evp_ghost_hap2 has run, evp_ghost_hap1 stays undone even with randomEvent 0,
			// the value that makes the crow play below.
			g.Step("evp_ghost_hap2");
			int hap1 = g.Event("evp_ghost_hap1");
			g.gc.eventPoint[hap1].randomEvent = 0;
			g.Step("evp_ghost_hap1");
			Assert.False(g.gc.eventPoint[hap1].done);

			int crow = g.Event("evp_crow1");
			// A randomEvent of 1 plays no crow, yet it still sets repeatCount to 3 and an endTime
			// in the future.
			g.gc.eventPoint[crow].randomEvent = 1;
			Assert.DoesNotContain("treeCrow", g.Step("evp_crow1"));
			Assert.Equal(3, g.gc.eventPoint[crow].repeatCount);
			Assert.True(g.gc.eventPoint[crow].endTime > Time.time);
			g.gc.eventPoint[crow].randomEvent = 0;
			// Counting Step's 0.2 seconds, the crow plays between 9.7 and 10.4 seconds after the
			// step, so the wait set by the failed roll must end first.
			Assert.DoesNotContain("treeCrow", g.Play("wait 9.5"));
			Assert.Contains("sound prefab_tree_a_crow1: treeCrow", g.Play("wait 0.7"));
		}
	}

	[Fact]
	public void CatchesRespawnReviveAndEveryThirdShowsAnInterstitial()
	{
		using (Game g = new Game())
		{
			g.Step("resp_beforesouko");
			Vector3 saved = Game.At("Player");
			int second = g.Event("evp_ghost_second");
			string seen = "";
			for (int catches = 1; catches <= 3; catches++)
			{
				// Each pass steps in again, then restarts the ghost at g_trial with status -1.
				// After 6.5 seconds the player is back at the saved spot raised 0.5, and the point
				// is undone so it can run again.
				g.Step("evp_ghost_second");
				Assert.True(g.gc.eventPoint[second].done);
				g.ghost.ghostAppearPointName = "g_trial";
				g.ghost.ghostStatus = -1;
				seen = g.Play("wait 6.5");
				Game.Near(saved + new Vector3(0f, 0.5f, 0f), Game.At("Player"));
				Assert.False(g.gc.eventPoint[second].done);
				// The interstitial shows on the third catch and not on the first two.
				Assert.Equal(catches == 3, seen.Contains("interstitial shown"));
			}
		}
	}

	[Fact]
	public void TurnPointNamesResolveInTheSecondPassWithGaps()
	{
		using (Game g = new Game())
		{
			GameController gc = g.gc;
			int home = gc.turnPointIndexByName("ghost_default", gc.turnPointCount);
			// ghost_default's first link slot holds -1, its second holds ghost_hap1, and
			// nextPointCount is 1, so a blank slot is not counted.
			Assert.Equal(-1, gc.turnPoint[home].nextPointIndex[0]);
			Assert.Equal(gc.turnPointIndexByName("ghost_hap1", gc.turnPointCount), gc.turnPoint[home].nextPointIndex[1]);
			Assert.Equal(1, gc.turnPoint[home].nextPointCount);
			int first = gc.turnPointIndexByName("ghost_firstmeet", gc.turnPointCount);
			// ghost_firstmeet's toNextIndex is the index just after its own.
			Assert.Equal(first + 1, gc.turnPoint[first].toNextIndex);
			// A blank name, or a count of -1, makes the lookup return -1.
			Assert.Equal(-1, gc.turnPointIndexByName("  ", gc.turnPointCount));
			Assert.Equal(-1, gc.turnPointIndexByName("A00060", -1));
		}
	}

	[Fact]
	public void TapsCountOnlyInTheMiddleHalfAndWithinReach()
	{
		using (Game g = new Game())
		{
			Vector3 p = Game.At("prefab_School_Window_DNO");
			// Standing one unit to the side keeps the window within the ray of the edge taps. The
			// stub's screen is 1280 wide, so the middle half runs from x 320 to 960.
			string left = string.Format("walk {0} 0 {1}", p.x + 1f, p.z - 2f), right = string.Format("walk {0} 0 {1}", p.x - 1f, p.z - 2f);
			// 319 and 961 miss, while 320 and 960 make the window rattle.
			Assert.DoesNotContain("windowGatagata", g.Play(left, "tap 319 360", "wait 0.1"));
			Assert.Contains("windowGatagata", g.Play("tap 320 360", "wait 1"));
			Assert.DoesNotContain("windowGatagata", g.Play(right, "tap 961 360", "wait 0.1"));
			Assert.Contains("windowGatagata", g.Play("tap 960 360", "wait 1"));
			// From four units away the same centre tap does nothing, where Tap's two units reach.
			Assert.DoesNotContain("windowGatagata", g.Play(string.Format("walk {0} 0 {1}", p.x, p.z - 4f), "tap 640 360", "wait 0.1"));
		}
	}

	[Fact]
	public void ItemsCountOnlyTheWantedOnesOnceEach()
	{
		using (Game g = new Game())
		{
			// The wrong prefab is the recorder when castanets are wanted, and the castanets
			// otherwise.
			string wrong = g.gc.lookingItemIdx == 1 ? "prefab_Recorder" : "prefab_Castana";
			UnityEngine.Object.Instantiate(Resources.Load(wrong), new Vector3(60f, 1.5f, 40f), Quaternion.identity);
			Assert.Contains("text TextAdviceLine: This is the wrong item.", g.Play("walk 60 0 38", "tap 640 360"));
			Assert.Equal(0, (int)Game.Field(g.gc, "lookingItemCountNow"));
			g.Play("walk 0 0 38", "tap 640 360");
			// Tapping the spot already collected prints nothing, and the count stays at 1.
			Assert.Equal("", g.Play("tap 640 360"));
			Assert.Equal(1, (int)Game.Field(g.gc, "lookingItemCountNow"));
			string seen = g.Play("walk 4 0 38", "tap 640 360", "walk 8 0 38", "tap 640 360");
			// "You found all the items." appears after the third item only when the total is 3.
			Assert.Equal(Game.Field(g.gc, "lookingItemCount").Equals(3), seen.Contains("You found all the items."));
			// CollectAll taps the spots already collected as well, and the count still ends equal
			// to the total.
			g.CollectAll();
			Assert.Equal(Game.Field(g.gc, "lookingItemCount"), Game.Field(g.gc, "lookingItemCountNow"));
		}
	}

	[Fact]
	public void EntranceOpensWhileUnlockedAndRattlesWhileLocked()
	{
		using (Game g = new Game())
		{
			SchoolDoor door = Game.Get<SchoolDoor>("prefab_School_Door_Entrance");
			// While unlocked, the entrance opens to 20. evp_entranceclose shuts it to 0 and locks
			// it.
			g.Tap("prefab_School_Door_Entrance");
			g.Play("wait 1");
			Assert.Equal(20, door.windowStatus);
			g.Step("evp_entranceclose");
			g.Play("wait 1");
			Assert.Equal(0, door.windowStatus);
			Assert.True(door.done);
			// A locked tap with no items yet only rattles. After one item the same tap shows the
			// hint, and the ghost does not reach 98 because the ending needs every item.
			string seen = g.Tap("prefab_School_Door_Entrance");
			Assert.Contains("windowGatagata", seen);
			Assert.DoesNotContain("TextAdviceLine", seen);
			g.Play("walk 0 0 38", "tap 640 360", "wait 1");
			seen = g.Tap("prefab_School_Door_Entrance");
			Assert.Contains("text TextAdviceLine: This door does not open\\n\\nuntil you find all the items.", seen);
			Assert.NotEqual(98, g.ghost.ghostStatus);
		}
	}

	[Fact]
	public void WindowAndDoorTouchesFollowTheirStatus()
	{
		using (Game g = new Game())
		{
			SchoolWindow souko = Game.Get<SchoolWindow>("prefab_School_Window_souko");
			// evp_ghost_third plays no sound while the storeroom window is still shut.
			Assert.DoesNotContain("windowOpenClose", g.Step("evp_ghost_third"));
			g.Step("evp_openwindowsouko");
			g.Play("wait 1");
			Assert.Equal(20, souko.windowStatus);
			// The window, open at 20, gives no rattle when tapped.
			Assert.DoesNotContain("windowGatagata", g.Tap("prefab_School_Window_souko"));
			// After evp_cat_third, evp_ghost_third shuts the window with a sound, leaving status
			// 0.
			g.Step("evp_cat_third");
			Assert.Contains("sound prefab_School_Window_souko: windowOpenClose", g.Step("evp_ghost_third"));
			g.Play("wait 1");
			Assert.Equal(0, souko.windowStatus);
			// evp_exitsouko opens it again, and evp_reentersouko then plays no sound and leaves it
			// at 20.
			g.Step("evp_exitsouko");
			g.Play("wait 1");
			Assert.DoesNotContain("windowOpenClose", g.Step("evp_reentersouko"));
			Assert.Equal(20, souko.windowStatus);
			Assert.Contains("windowGatagata", g.Tap("prefab_School_Door_DNO"));
			// A rattling _DNO door holds 72 and returns to 0 within a second.
			Assert.Equal(72, Game.Get<SchoolDoor>("prefab_School_Door_DNO").windowStatus);
			g.Play("wait 1");
			Assert.Equal(0, Game.Get<SchoolDoor>("prefab_School_Door_DNO").windowStatus);

			g.Tap("prefab_School_ToiletDoor");
			g.Play("wait 1");
			g.Play("walk 52 0 18");
			Assert.Equal(20, Game.Get<SchoolToiletDoor>("prefab_School_ToiletDoor").windowStatus);
			// touch = 3 on the open toilet door, with the player at (52, 0, 18), leaves its status
			// at 20.
			Game.Get<SchoolToiletDoor>("prefab_School_ToiletDoor").touch = 3;
			g.Play("wait 0.1");
			Assert.Equal(20, Game.Get<SchoolToiletDoor>("prefab_School_ToiletDoor").windowStatus);
		}
	}

	[Fact]
	public void CatChasesToTheNearestPointFleesToTheFarthestAndStopsAtAnUnknownStart()
	{
		using (Game g = new Game())
		{
			PropCat cat = g.gc.catObj;
			// A catTouchCount of 2 sends the cat toward the point nearest the player at (8, 0,
			// -18), which is (8, 0, -20).
			cat.catTouchCount = 2;
			g.Play("walk 8 0 -18");
			g.Step("evp_cat_a");
			g.Play("walk 8 0 -18", "wait 0.1");
			Game.Near(new Vector3(8f, 0f, -20f), (Vector3)Game.Field(cat, "toPointPosition"));

			// The ghost is placed at (1, 0, -20), the count is cleared and state -1 restarts the
			// cat. Within 2.1 seconds it cries catVoice4, runs in CAT_ESCAPE_RUN_OK_OK and heads
			// again for (8, 0, -20).
			GameObject.Find("GhostGirlRun").transform.position = new Vector3(1f, 0f, -20f);
			cat.catTouchCount = 0;
			cat.stateCat = -1;
			Assert.Contains("catVoice4", g.Play("wait 2.1"));
			Assert.Equal((int)CAT_STATUS.CAT_ESCAPE_RUN_OK_OK, cat.stateCat);
			Game.Near(new Vector3(8f, 0f, -20f), (Vector3)Game.Field(cat, "toPointPosition"));

			// With a start point name that matches no point, the restarted cat goes to
			// CAT_STAY_WAIT and does not move.
			cat.startPointName = "nowhere";
			cat.stateCat = -1;
			Vector3 stay = cat.transform.position;
			g.Play("wait 1");
			Assert.Equal((int)CAT_STATUS.CAT_STAY_WAIT, cat.stateCat);
			Assert.Equal(stay, cat.transform.position);
		}
	}

	[Fact]
	public void GhostHidesAtAnUnknownNameOrRouteEndAndCatchesOnlyWithinReach()
	{
		using (Game g = new Game())
		{
			PropGhostGirlRun ghost = g.ghost;
			// Restarting at ghost_firstmeet places her at (120, 0, 8). Within 5 seconds her route
			// ends: status 0, and she is hidden at y -1000.
			ghost.ghostAppearPointName = "ghost_firstmeet";
			ghost.ghostStatus = -1;
			g.Play("wait 0.1");
			Assert.Equal(new Vector3(120f, 0f, 8f), Game.At("GhostGirlRun"));
			g.Play("wait 5");
			Assert.Equal(0, ghost.ghostStatus);
			Assert.Equal(-1000f, Game.At("GhostGirlRun").y);

			ghost.ghostAppearPointName = "ghost_last";
			ghost.ghostStatus = -1;
			// At x 331.1 she stays in status 10. At 330.9 she catches the player (status 90) and
			// the face appears, so her reach ends between those two points.
			g.Play("walk 331.1 0 8", "wait 3");
			Assert.Equal(10, ghost.ghostStatus);
			g.Play("walk 330.9 0 8");
			Assert.Equal(90, ghost.ghostStatus);
			Assert.True(g.gc.gfaceObj.appear);

			// An appear point name that matches no point hides her at once with status 0.
			ghost.ghostAppearPointName = "no_such_point";
			ghost.ghostStatus = -1;
			g.Play("wait 0.1");
			Assert.Equal(0, ghost.ghostStatus);
			Assert.Equal(-1000f, Game.At("GhostGirlRun").y);
		}
	}

	[Fact]
	public void FadesSetFadeFinWhenTheyEndAndQuickIsFasterThanCatch()
	{
		using (Game g = new Game())
		{
			CanvasFadeInOut fade = g.gc.scrfadeObj;
			UnityEngine.UI.Image black = Game.Get<UnityEngine.UI.Image>("ImageFade");
			// The fade image starts nearly opaque and is clear at alpha 0 after 1.1 seconds.
			Assert.True(black.color.a > 0.9f);
			g.Play("wait 1.1");
			Assert.True(fade.fadeFin);
			Assert.Equal(0f, black.color.a);
			// The quick fade-out has finished within 0.6 seconds.
			fade.screenFadeOutQuick();
			Assert.False(fade.fadeFin);
			g.Play("wait 0.6");
			Assert.True(fade.fadeFin);
			// The catch fade-out is still half done (alpha 0.4 to 0.6) at 2 seconds, and only
			// finishes at alpha 1 within 4.1 seconds.
			fade.screenFadeOutCatch();
			g.Play("wait 2");
			Assert.False(fade.fadeFin);
			Assert.InRange(black.color.a, 0.4f, 0.6f);
			g.Play("wait 2.1");
			Assert.True(fade.fadeFin);
			Assert.Equal(1f, black.color.a);
		}
	}

	[Fact]
	public void AmbientSoundNeverPlaysTheSameClipTwiceRunning()
	{
		using (Game g = new Game())
		{
			SoundControllerBGM bgm = Game.Get<SoundControllerBGM>("SoundControllerBGM");
			System.Collections.Generic.HashSet<string> clips = new System.Collections.Generic.HashSet<string>();
			string last = "";
			// Each call to bgmStart prints one clip, and each must differ from the one before. The
			// first is compared with "", which is never added to the set, so the five names that
			// end up in it are all printed clips.
			for (int i = 0; i < 200; i++)
			{
				string played = Game.Printing(bgm.bgmStart);
				Assert.NotEqual(last, played);
				clips.Add(last = played);
			}
			Assert.Equal(5, clips.Count);
		}
	}
}
