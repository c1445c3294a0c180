// The start: does the engine's part for the game's scripts. It builds each scene that the game
// loads (Scenes) and plays a short scripted session on the engine stand-in's loop, with the touch
// controls, contacts and the buttons' methods, printing what changed at each step.
using System;
using CnControls;
using UnityEngine;
using static Scenes;

ModLock modLock = ModeSelect();
// No frame has run yet, so any mode shown open here was opened when ModeSelect activated the menu;
// both buttons start closed there.
Step("Mode select", "modes open: " + modLock.buttonLevel[0].interactable + ", " + modLock.buttonLevel[1].interactable);
modLock.levelName("Level_1");
// Two frames of 0.02 s: the stub finishes a background load in the frame after the one that asked
// for it.
EngineLoop.Run(0.04f);
Step("Mode chosen", "loaded " + Application.loadedLevelName);

// Level loads the level by name first, which removes every object of the menu scene.
Player player = Level(Application.loadedLevelName);
player.levellock = 2;
// One frame, so each behaviour's Start has run before the contacts below arrive.
EngineLoop.Run(0.02f);
// The contact goes to the feet object, not the hero; the tests read grounded from Player after
// such a contact.
Trigger(GameObject.Find("Groundcheck").GetComponent<Groundcheck>(), "Ground");
Step("Landed on Ground", "grounded " + player.grounded);
// The axis stays at 1 until it is set back, so 1 s is 50 frames of steady input.
CnInputManager.SetAxis("Horizontal", 1);
EngineLoop.Run(1f);
CnInputManager.SetAxis("Horizontal", 0);
Step("Held right for 1 s", "x " + player.transform.position.x + ", speed " + player.GetComponent<Rigidbody2D>().velocity.x);
// The button reads as down for the next frame only.
CnInputManager.PressButton("Jump");
EngineLoop.Run(0.2f);
Step("Jumped", "y " + player.transform.position.y);
Trigger(player, "Fruit");
Step("Ate a Fruit", "FireTimer " + GameManager.FireTimer);
player.GetComponent<PlayerAttack>().FireBullet();
EngineLoop.Run(0.1f);
// Instantiate names each copy after its template with (Clone) added, which is how Find reaches the
// fireball.
Step("Fired", "fireball at x " + GameObject.Find("Fireball(Clone)").transform.position.x + ", FireTimer " + GameManager.FireTimer);
Trigger(player, "Enemy");
Step("Hit by an Enemy", "Health " + GameManager.Health);
Trigger(player, "checkPoz");
Step("Touched a checkPoz", "MyPoz " + MyPoz.playerX + " " + MyPoz.playerY);
Trigger(player, "GameWin");
Step("Reached GameWin", "levellock " + PlayerPrefs.GetInt("levellock") + ", myLife " + PlayerPrefs.GetInt("myLife"));
// The tests expect the win panel to appear between 2.9 and 3.1 s after GameWin.
EngineLoop.Run(3.1f);
Step("3 s later", "win panel shown " + player.GameWin.activeSelf + ", loaded " + Application.loadedLevelName);

new GameObject("Player_Unlock").AddComponent<Player_Unlock>().Wizard_Unlovk();
Step("Wizard unlocked", "loaded " + Application.loadedLevelName);

Player_Select select = PlayerSelect();
// Each frame here lets Start, and then the arrow's effect, take hold before the next step.
EngineLoop.Run(0.02f);
select.RightBtn();
EngineLoop.Run(0.02f);
Step("Right arrow", "wizard at x " + select.wizard.transform.localPosition.x + ", okay " + select.Playerokay.interactable);
select.playerokay();
Step("Okay", "Player " + PlayerPrefs.GetInt("Player") + ", loaded " + Application.loadedLevelName);

static void Step(string what, string result) { Console.WriteLine("== " + what + ": " + result); }
