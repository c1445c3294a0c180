/*
 * Builds the menu scenes through Scenes, or directly for the defence icons and the unlock scene,
 * and calls the button methods as a press would. It runs frames so that Start and Update take
 * effect. The checks read the UI controls, the objects' active state and positions, PlayerPrefs
 * and the loaded scene name.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class MenuTests : SceneTest {
	static IsDefanSc Icons(int isDefan) {
		IsDefanSc icons = new GameObject("Defence").AddComponent<IsDefanSc>();
		// The icons start inactive, so any icon that shows was shown by IsDefanSc.
		icons.Defan = new[] { Inactive("Icon0"), Inactive("Icon1"), Inactive("Icon2") };
		icons.isDefan = isDefan;
		return icons;
	}

	static bool[] Shown(IsDefanSc icons) { return System.Array.ConvertAll(icons.Defan, icon => icon.activeSelf); }

	[Fact]
	public void DefenceIconsFollowIsDefan() {
		IsDefanSc icons = Icons(3);
		EngineLoop.Run(0.02f);
		Assert.Equal(new[] { true, true, true }, Shown(icons));
		icons.isDefan = 2;
		EngineLoop.Run(0.02f);
		Assert.Equal(new[] { true, true, false }, Shown(icons));
		icons.isDefan = 3;
		EngineLoop.Run(0.02f);
		icons.isDefan = 1;
		EngineLoop.Run(0.02f);
		// 1 is checked right after 3, and the third icon is expected to stay shown.
		Assert.Equal(new[] { true, false, true }, Shown(icons));
		icons.isDefan = 0;
		EngineLoop.Run(0.02f);
		Assert.Equal(new[] { false, false, false }, Shown(icons));
	}

	[Fact]
	public void ModeSelectLoadsTheChosenLevelInTheBackground() {
		ModLock modLock = ModeSelect();
		// Scenes builds these active, so they were hidden when the menu was activated.
		Assert.False(modLock.LoadObj[0].activeSelf || modLock.LoadObj[1].activeSelf || modLock.LoadObj[2].activeSelf);
		Assert.True(modLock.buttonLevel[0].interactable);
		Assert.False(modLock.buttonLevel[1].interactable);
		// Set to 0.5 first, so the reset to 0 by levelName shows.
		modLock.loadingBar.value = 0.5f;
		modLock.levelName("Level_2");
		Assert.True(modLock.LoadObj[0].activeSelf && modLock.LoadObj[1].activeSelf && modLock.LoadObj[2].activeSelf);
		Assert.Equal(0, modLock.loadingBar.value);
		// Two frames: the stub finishes the load in the frame after the request.
		EngineLoop.Run(0.04f);
		Assert.Equal("Level_2", Application.loadedLevelName);
	}

	[Fact]
	public void SecondModeOpensAboveLevelFive() {
		PlayerPrefs.SetInt("levellock", 6);
		Assert.True(ModeSelect().buttonLevel[1].interactable);
	}

	[Fact]
	public void PlayerSelectUnlocksTheWizardAndConfirmsIt() {
		PlayerPrefs.SetInt("levellock", 2);
		Player_Select select = PlayerSelect();
		EngineLoop.Run(0.02f);
		// A saved levellock of 2 is expected to unlock the wizard only and to set Check.
		Assert.Equal((1, 0, 1), (PlayerPrefs.GetInt("WizardUnlock"), PlayerPrefs.GetInt("ArcherUnlock"), PlayerPrefs.GetInt("Check")));
		select.RightBtn();
		EngineLoop.Run(0.02f);
		Assert.Equal(0, select.wizard.transform.localPosition.x);
		// One press slides the row by one slot of 500: the wizard to 0 and mario to -500.
		Assert.Equal(-500, select.mario.transform.localPosition.x);
		Assert.True(select.Playerokay.interactable);
		select.playerokay();
		Assert.Equal(1, PlayerPrefs.GetInt("Player"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayerSelectDerivesUnlocksOnlyOnce() {
		PlayerPrefs.SetInt("levellock", 6);
		// With Check already 1, nothing is derived, even at levellock 6.
		PlayerPrefs.SetInt("Check", 1);
		PlayerSelect();
		EngineLoop.Run(0.02f);
		Assert.Equal(0, PlayerPrefs.GetInt("WizardUnlock") + PlayerPrefs.GetInt("ArcherUnlock"));
		PlayerPrefs.SetInt("Check", 0);
		PlayerSelect();
		EngineLoop.Run(0.02f);
		Assert.Equal(2, PlayerPrefs.GetInt("WizardUnlock") + PlayerPrefs.GetInt("ArcherUnlock"));
	}

	[Fact]
	public void LockedHeroesAndTheLastSlotCannotBeConfirmed() {
		Player_Select select = PlayerSelect();
		EngineLoop.Run(0.02f);
		Assert.False(select.Lft.interactable);
		Assert.True(select.Rgt.interactable && select.Playerokay.interactable);
		select.RightBtn();
		EngineLoop.Run(0.02f);
		Assert.True(select.W_text.activeSelf);
		Assert.False(select.Playerokay.interactable);
		select.RightBtn();
		EngineLoop.Run(0.02f);
		Assert.True(select.A_text.activeSelf);
		Assert.False(select.Playerokay.interactable);
		select.RightBtn();
		EngineLoop.Run(0.02f);
		Assert.Equal(0, select.Q_mark.transform.localPosition.x);
		// Three presses: the last slot at 0 and mario at -1500, three slots of 500.
		Assert.Equal(-1500, select.mario.transform.localPosition.x);
		Assert.False(select.Rgt.interactable || select.Playerokay.interactable);
		PlayerPrefs.SetInt("WizardUnlock", 1);
		PlayerPrefs.SetInt("ArcherUnlock", 1);
		// Unlocking both heroes still leaves the last slot unconfirmable.
		EngineLoop.Run(0.02f);
		Assert.False(select.Playerokay.interactable);
		select.BackToHomeScene();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockScenesSetTheirFlagAndReturnToPlayerSelect() {
		Player_Unlock unlock = new GameObject("Unlock").AddComponent<Player_Unlock>();
		unlock.Wizard_Unlovk();
		Assert.Equal("Player Select", Application.loadedLevelName);
		// Called directly, so it runs even though LoadLevel removed the object along with the
		// scene.
		unlock.Archer_Unlock();
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("WizardUnlock"), PlayerPrefs.GetInt("ArcherUnlock")));
	}
}
