/*
 * Runs a scene's flow from the player's and the partner's positions, choosing behaviour from
 * menuScript.variation on every frame. Trigger callbacks set selection flags such as bedSelect,
 * chairSelect, partnerSelect and liftingUp, and Update acts on them when the mouse or Fire1 is
 * pressed. In variation 2 a random-drift health meter runs down, a timed transition follows, and
 * the flow moves into partII. Variation 3 does a one-time scene setup, then cycles through nine
 * imagination objects as the partner is grabbed and released. The static lovedOnePlace and
 * holdingHand are shared state that every branch reads and writes.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class sensorScript : MonoBehaviour
{
	/// <summary>
	/// Set by OnTriggerEnter when the bed is entered outside variation 3 and cleared on exit; a
	/// Fire1 press acts on it.
	/// </summary>
	public bool bedSelect;
	
	public bool chairSelect;
	
	public bool lovedOneSleeping;
	
	public bool lovedOneWatchingTV;
	
	/// <summary>
	/// Player position code: 1 standing, 2 on the bed spot, 3 in the chair. Trigger selection only
	/// happens at 1, and Fire1 at 2 or 3 returns to 1.
	/// </summary>
	public int playerPlace = 1;
	
	/// <summary>
	/// Health fraction that starts at 1 and sets meterHolder's y scale. Below 0.3 it starts the
	/// almost-dead effects once, and below 0 it starts dying.
	/// </summary>
	public float meterLife = 1;
	
	public bool partnerDied;
	
	public bool dying;
	
	public bool gotoPartII;
	
	public bool partII;
	
	public float i;
	
	public bool returnToHome;
	
	public bool arrivingHome;
	
	/// <summary>
	/// Drain per second before the divide by 3 in Update; it is re-rolled randomly each time
	/// Time.time passes nextMeterChange.
	/// </summary>
	public float meterSpeed = 0.05f;
	
	public float nextMeterChange = 5f;
	
	public bool leftFirstGate;
	
	public bool variationIbegun;
	
	public bool variationIIIbegun;
	
	public bool variationIIIbeginning;
	
	/// <summary>
	/// 0 after standing up or after the death transition, 2 on the bed, 3 in the chair, 4 during
	/// the part II transition and throughout variation 3. Values below 4 make a hand release return
	/// the partner to the bed.
	/// </summary>
	public int playerAction;
	
	public int playerDeathActivity;
	
	public bool gameEnd;
	
	/// <summary>
	/// Static, so it outlives a scene load; Start clears it.
	/// </summary>
	public static bool holdingHand;
	
	public bool partnerSelect;
	
	public bool letGo;
	
	public bool liftingUp;
	
	/// <summary>
	/// Picks the current imagination object: 1 is imagination03, 2 to 9 are imagination03a to 03h.
	/// It goes up by one on each release in the playerAction 4 branch, so the object just released
	/// is always the one below the current value.
	/// </summary>
	public int lovervariation = 1;
	
	public float returnTimer = 180f;
	
	/// <summary>
	/// Multiplier on the countdown rate of the bird and creak timers.
	/// </summary>
	public int returnIncrement = 1;
	
	/// <summary>
	/// Shared countdown falling 0.1 per second. From 2 it reaches 1 after about 10 s of dying, 0
	/// after about 10 more s in gotoPartII, and the gameEnd branch waits until it passes -1.
	/// </summary>
	public float deathTransCtdn = 2;
	
	public bool almostDead;
	
	public float birdTime = 5;
	
	public int nextBird;
	
	public float creakTime = 7;
	
	public int nextCreak;
	
	public bool turnedBlack;
	
	public Transform liveLoverCam;
	
	public Transform playerSeesLover;
	
	public Transform blackcamera;
	
	public Transform chairLight;
	
	/// <summary>
	/// Copy of menuScript.variation, refreshed on construction and on each frame.
	/// </summary>
	public int whichPart;
	
	public Transform throughWindow;
	
	public Light throughWindowC;
	
	public Material dayBox;

	public Transform player;

	public Transform abovePlayer;

	public Transform bed;

	public Transform playerBedSpot;

	public Transform chair;

	public Transform playerChairSpot;

	public Transform partner;

	public Transform lover;

	public Transform meterHolder;

	public Transform mainLight;

	public Transform sun;

	public Transform skyLight;

	public Transform bedLight;

	public Transform healthCamera;

	public Transform playerCamera;

	public Transform imagination01;

	public Transform imagination03;

	public Transform door;

	public Transform gate;

	public Transform fence01;

	public Transform fence02;

	public Transform grave;

	public Transform house;

	public Transform invisimaze;

	public Transform loverHighlightR;

	public Transform imagination03a;

	public Transform imagination03b;

	public Transform imagination03c;

	public Transform imagination03d;

	public Transform imagination03e;

	public Transform imagination03f;

	public Transform imagination03g;

	public Transform imagination03h;

	public Transform loverSound01;

	public Transform loverSound02;

	public Transform birdSound01;

	public Transform birdSound02;

	public Transform creakSound01;

	public Transform creakSound02;
	
	public Transform playerTV;
	public Transform blackScreen;

	/// <summary>
	/// Partner position code: 1 standing or held by the hand, 2 in the bed, 3 in the chair, 4
	/// released and hidden below the scene.
	/// </summary>
	public static int lovedOnePlace = 1;

public virtual void Start()
{
	// The static flag would otherwise keep a value from an earlier scene.
	holdingHand = false;
}

public virtual void Update()
{
	whichPart = menuScript.variation;
	if (Input.GetKey("escape"))
		Application.Quit();
	// The view onto the partner is shown only while the partner is in the bed and playerAction is
	// below 4.
	if (playerAction < 4 && lovedOnePlace == 2)
		playerSeesLover.camera.enabled = true;
	else
		playerSeesLover.camera.enabled = false;
	// Grab in variation 3: the trigger must have set partnerSelect. The current imagination camera
	// goes to depth 2 so it draws over the others, and the partner is parented to the player at a
	// fixed local offset so it follows the player.
	if (Input.GetMouseButtonDown(0) && menuScript.variation == 3 && partnerSelect)
	{
		loverHighlightR.renderer.enabled = false;
		returnTimer = 240;
		holdingHand = true;
		lovedOnePlace = 1;
		// Values past 9 match no branch, so no camera changes.
		if (lovervariation == 1)
			imagination03.camera.depth = 2;
		else
		{
			if (lovervariation == 2)
				imagination03a.camera.depth = 2;
			else
			{
				if (lovervariation == 3)
					imagination03b.camera.depth = 2;
				else
				{
					if (lovervariation == 4)
						imagination03c.camera.depth = 2;
					else
					{
						if (lovervariation == 5)
							imagination03d.camera.depth = 2;
						else
						{
							if (lovervariation == 6)
								imagination03e.camera.depth = 2;
							else
							{
								if (lovervariation == 7)
									imagination03f.camera.depth = 2;
								else
								{
									if (lovervariation == 8)
										imagination03g.camera.depth = 2;
									else
									{
										if (lovervariation == 9)
											imagination03h.camera.depth = 2;
									}
								}
							}
						}
					}
				}
			}
		}
		partner.transform.parent = player;
		lover.animation.Play("lookingAhead");
		partner.transform.localPosition = new Vector3(-0.4593898f, 0.2579625f, 0.599743f);
		partner.transform.eulerAngles = new Vector3(350.0788f, 17.07859f, 357.2299f);
	}
	// Release. Before playerAction reaches 4 the partner goes back to the bed pose and the camera
	// drops to depth -2. Otherwise the partner is hidden and the current object is left behind.
	if (Input.GetMouseButtonUp(0) && menuScript.variation == 3 && holdingHand)
	{
		if (playerAction < 4)
		{
			holdingHand = false;
			lovedOnePlace = 2;
			lovedOneSleeping = true;
			lover.animation.Play("lying");
			partner.transform.position = new Vector3(13.01128f, 1.841049f, -1.879044f);
			partner.transform.eulerAngles = new Vector3(283.1744f, 200.9772f, 231.5343f);
			partner.transform.parent = house;
			// Same 1 to 9 mapping as the grab, pushing the current camera back behind the others.
			if (lovervariation == 1)
				imagination03.camera.depth = -2;
			else
			{
				if (lovervariation == 2)
					imagination03a.camera.depth = -2;
				else
				{
					if (lovervariation == 3)
						imagination03b.camera.depth = -2;
					else
					{
						if (lovervariation == 4)
							imagination03c.camera.depth = -2;
						else
						{
							if (lovervariation == 5)
								imagination03d.camera.depth = -2;
							else
							{
								if (lovervariation == 6)
									imagination03e.camera.depth = -2;
								else
								{
									if (lovervariation == 7)
										imagination03f.camera.depth = -2;
									else
									{
										if (lovervariation == 8)
											imagination03g.camera.depth = -2;
										else
										{
											if (lovervariation == 9)
												imagination03h.camera.depth = -2;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else
		{
			lovedOnePlace = 4;
			partner.transform.parent = house;
			lover.animation.Play("lying");
			if (lovervariation == 1)
			{
				imagination03.transform.parent = fence01;
				Vector3 partnerPos = partner.transform.position;
				partnerPos.y = -10;
				partner.transform.position = partnerPos;
				imagination03.audio.Stop();
				imagination03a.audio.Play();
			}
			else
			{
				if (lovervariation == 2)
				{
					imagination03a.transform.parent = fence01;
					Vector3 partnerPos = partner.transform.position;
					partnerPos.y = -10;
					partner.transform.position = partnerPos;
					imagination03a.audio.Stop();
					imagination03b.audio.Play();
				}
				else
				{
					if (lovervariation == 3)
					{
						imagination03b.transform.parent = fence01;
						Vector3 partnerPos = partner.transform.position;
						partnerPos.y = -10;
						partner.transform.position = partnerPos;
						imagination03b.audio.Stop();
						imagination03c.audio.Play();
					}
					else
					{
						if (lovervariation == 4)
						{
							imagination03c.transform.parent = fence01;
							Vector3 partnerPos = partner.transform.position;
							partnerPos.y = -10;
							partner.transform.position = partnerPos;
							imagination03c.audio.Stop();
							imagination03d.audio.Play();
						}
						else
						{
							if (lovervariation == 5)
							{
								imagination03d.transform.parent = fence01;
								Vector3 partnerPos = partner.transform.position;
								partnerPos.y = -10;
								partner.transform.position = partnerPos;
								imagination03d.audio.Stop();
								imagination03e.audio.Play();
							}
							else
							{
								if (lovervariation == 6)
								{
									imagination03e.transform.parent = fence01;
									Vector3 partnerPos = partner.transform.position;
									partnerPos.y = -10;
									partner.transform.position = partnerPos;
									imagination03e.audio.Stop();
									imagination03f.audio.Play();
								}
								else
								{
									if (lovervariation == 7)
									{
										imagination03f.transform.parent = fence01;
										Vector3 partnerPos = partner.transform.position;
										partnerPos.y = -10;
										partner.transform.position = partnerPos;
										imagination03f.audio.Stop();
										imagination03g.audio.Play();
									}
									else
									{
										if (lovervariation == 8)
										{
											imagination03g.transform.parent = fence01;
											Vector3 partnerPos = partner.transform.position;
											partnerPos.y = -10;
											partner.transform.position = partnerPos;
											imagination03g.audio.Stop();
											imagination03h.audio.Play();
										}
										else
										{
											// The last object has no successor, so no further
											// audio starts.
											if (lovervariation == 9)
											{
												imagination03h.transform.parent = fence01;
												Vector3 partnerPos = partner.transform.position;
												partnerPos.y = -10;
												partner.transform.position = partnerPos;
												imagination03h.audio.Stop();
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Increments with no upper bound; later checks for 10 and for greater than 9 depend on
			// it going past 9.
			lovervariation++;
		}
	}
	// While the partner is in place 4 and playerAction is below 4, the partner is put back in the
	// bed each frame. Because of the else, the lift below runs only when this does not apply.
	if (lovedOnePlace == 4 && playerAction < 4 && menuScript.variation == 3)
	{
		holdingHand = false;
		lovedOnePlace = 2;
		lovedOneSleeping = true;
		partner.transform.position = new Vector3(13.01128f, 1.841049f, -1.879044f);
		partner.transform.eulerAngles = new Vector3(283.1744f, 200.9772f, 231.5343f);
		partner.transform.parent = house;
		if (lovervariation == 1)
			imagination03.camera.depth = -2;
		else
		{
			if (lovervariation == 2)
				imagination03a.camera.depth = -2;
			else
			{
				if (lovervariation == 3)
					imagination03b.camera.depth = -2;
				else
				{
					if (lovervariation == 4)
						imagination03c.camera.depth = -2;
					else
					{
						if (lovervariation == 5)
							imagination03d.camera.depth = -2;
						else
						{
							if (lovervariation == 6)
								imagination03e.camera.depth = -2;
							else
							{
								if (lovervariation == 7)
									imagination03f.camera.depth = -2;
								else
								{
									if (lovervariation == 8)
										imagination03g.camera.depth = -2;
									else
									{
										if (lovervariation == 9)
											imagination03h.camera.depth = -2;
									}
								}
							}
						}
					}
				}
			}
		}
	}
	else
	{
		// Raises the object released most recently, one index below lovervariation, by 10 units
		// per second while liftingUp is set, stopping once y reaches 20. From y 0 that takes about
		// 2 s.
		if (lovedOnePlace == 4 && menuScript.variation == 3 && liftingUp)
		{
			if (lovervariation == 2)
			{
				if (!(imagination03.transform.position.y >= 20))
				{
					Vector3 liftPos = imagination03.transform.position;
					liftPos.y = imagination03.transform.position.y + 10 * Time.deltaTime;
					imagination03.transform.position = liftPos;
				}
			}
			else
			{
				if (lovervariation == 3)
				{
					if (!(imagination03a.transform.position.y >= 20))
					{
						Vector3 liftPos = imagination03a.transform.position;
						liftPos.y = imagination03a.transform.position.y + 10 * Time.deltaTime;
						imagination03a.transform.position = liftPos;
					}
				}
				else
				{
					if (lovervariation == 4)
					{
						if (!(imagination03b.transform.position.y >= 20))
						{
							Vector3 liftPos = imagination03b.transform.position;
							liftPos.y = imagination03b.transform.position.y + 10 * Time.deltaTime;
							imagination03b.transform.position = liftPos;
						}
					}
					else
					{
						if (lovervariation == 5)
						{
							if (!(imagination03c.transform.position.y >= 20))
							{
								Vector3 liftPos = imagination03c.transform.position;
								liftPos.y = imagination03c.transform.position.y + 10 * Time.deltaTime;
								imagination03c.transform.position = liftPos;
							}
						}
						else
						{
							if (lovervariation == 6)
							{
								if (!(imagination03d.transform.position.y >= 20))
								{
									Vector3 liftPos = imagination03d.transform.position;
									liftPos.y = imagination03d.transform.position.y + 10 * Time.deltaTime;
									imagination03d.transform.position = liftPos;
								}
							}
							else
							{
								if (lovervariation == 7)
								{
									if (!(imagination03e.transform.position.y >= 20))
									{
										Vector3 liftPos = imagination03e.transform.position;
										liftPos.y = imagination03e.transform.position.y + 10 * Time.deltaTime;
										imagination03e.transform.position = liftPos;
									}
								}
								else
								{
									if (lovervariation == 8)
									{
										if (!(imagination03f.transform.position.y >= 20))
										{
											Vector3 liftPos = imagination03f.transform.position;
											liftPos.y = imagination03f.transform.position.y + 10 * Time.deltaTime;
											imagination03f.transform.position = liftPos;
										}
									}
									else
									{
										if (lovervariation == 9)
										{
											if (!(imagination03g.transform.position.y >= 20))
											{
												Vector3 liftPos = imagination03g.transform.position;
												liftPos.y = imagination03g.transform.position.y + 10 * Time.deltaTime;
												imagination03g.transform.position = liftPos;
											}
										}
										else
										{
											if (lovervariation == 10)
											{
												if (!(imagination03h.transform.position.y >= 20))
												{
													Vector3 liftPos = imagination03h.transform.position;
													liftPos.y = imagination03h.transform.position.y + 10 * Time.deltaTime;
													imagination03h.transform.position = liftPos;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	// Each object already released keeps turning to face the player every frame.
	if (lovervariation > 1)
		imagination03.LookAt(player);
	if (lovervariation > 2)
		imagination03a.LookAt(player);
	if (lovervariation > 3)
		imagination03b.LookAt(player);
	if (lovervariation > 4)
		imagination03c.LookAt(player);
	if (lovervariation > 5)
		imagination03d.LookAt(player);
	if (lovervariation > 6)
		imagination03e.LookAt(player);
	if (lovervariation > 7)
		imagination03f.LookAt(player);
	if (lovervariation > 8)
		imagination03g.LookAt(player);
	if (lovervariation > 9)
		imagination03h.LookAt(player);
	if (Input.GetButtonDown("Fire1"))
	{
		// Standing up from the bed or chair puts the player at a fixed spot and reattaches the
		// camera at eye height.
		if (playerPlace == 2 || playerPlace == 3)
		{
			playerPlace = 1;
			player.transform.position = new Vector3(13.28272f, 1.798112f, -4.066142f);
			playerCamera.transform.parent = player;
			playerCamera.eulerAngles = new Vector3(0, 0, 0);
			playerCamera.transform.localPosition = new Vector3(0, 0.9070835f, 0);
			playerAction = 0;
		}
		else
		{
			if (bedSelect)
			{
				// A standing partner is put in the bed rather than the player, with a dead pose
				// once dying is set.
				if (lovedOnePlace == 1)
				{
					liveLoverCam.camera.enabled = false;
					bed.audio.Play();
					lovedOnePlace = 2;
					if (!dying)
						lover.animation.Play("lying");
					else
						lover.animation.Play("dead");
					lovedOneSleeping = true;
					partner.transform.position = new Vector3(13.01128f, 1.841049f, -1.879044f);
					partner.transform.eulerAngles = new Vector3(283.1744f, 200.9772f, 231.5343f);
					partner.transform.parent = house;
				}
				else
				{
					if (playerPlace == 1)
					{
						bedSelect = false;
						bedLight.light.enabled = false;
						bed.audio.Play();
						playerPlace = 2;
						// The bed spot faces a different way when the partner is in the chair.
						if (lovedOnePlace == 3)
							playerBedSpot.eulerAngles = new Vector3(4.347974f, 174.495f, 269.4013f);
						else
							playerBedSpot.eulerAngles = new Vector3(6.246551f, 354.6057f, 90.60055f);
						playerCamera.transform.parent = playerBedSpot;
						playerCamera.transform.position = playerBedSpot.transform.position;
						// The body moves to x 500 while the camera rides the bed spot, so the body
						// stays out of view and out of the room's triggers.
						Vector3 playerPos = player.transform.position;
						playerPos.x = 500;
						player.transform.position = playerPos;
						playerAction = 2;
					}
				}
			}
			else
			{
				if (chairSelect)
				{
					// A standing partner is seated in the chair, mirroring the bed case.
					if (lovedOnePlace == 1)
					{
						liveLoverCam.camera.enabled = false;
						lovedOnePlace = 3;
						if (!dying)
							lover.animation.Play("sitting");
						else
							lover.animation.Play("deadSitting");
						lovedOneWatchingTV = true;
						partner.transform.parent = house;
						partner.transform.position = new Vector3(12.68973f, 1.730192f, -4.44924f);
						partner.transform.eulerAngles = new Vector3(2.142419f, 319.5786f, 10.64554f);
						chair.audio.Play();
						chairSelect = false;
						chairLight.light.enabled = false;
					}
					else
					{
						if (playerPlace == 1)
						{
							playerPlace = 3;
							playerCamera.transform.parent = playerChairSpot;
							playerCamera.transform.position = playerChairSpot.transform.position;
							Vector3 playerPos = player.transform.position;
							playerPos.x = 500;
							player.transform.position = playerPos;
							chair.audio.Play();
							playerAction = 3;
							chairSelect = false;
							chairLight.light.enabled = false;
						}
					}
				}
			}
		}
	}
	// Variation 2: the health meter, the death transition, then part II.
	if (menuScript.variation == 2)
	{
		if (!partnerDied)
		{
			// Keeps invisimaze at y -5 on every frame of this variation.
			Vector3 mazePos = invisimaze.transform.position;
			mazePos.y = -5;
			invisimaze.transform.position = mazePos;
			// Dying lasts until the countdown falls from 2 to 1, about 10 s. The transition block
			// then runs once, because it clears dying and sets partnerDied.
			if (dying)
			{
				deathTransCtdn -= 0.1f * Time.deltaTime;
				this.turnOffSensorLights();
				if (!(deathTransCtdn > 1))
				{
					blackcamera.camera.enabled = true;
					// Switches fog, skybox, sun and window light to the daytime set.
					RenderSettings.fogColor = new Color(0.682f, 0.7176f, 0.6392f);
					RenderSettings.skybox = dayBox;
					sun.transform.eulerAngles = new Vector3(26.24805f, 217.8881f, 314.8178f);
					throughWindow.transform.position = new Vector3(12.61771f, 4.209667f, 1.461973f);
					throughWindow.transform.eulerAngles = new Vector3(29.7437f, 169.315f, 0.3292086f);
					throughWindowC.light.color = new Color(1, 0.976f, 0.8745f);
					UnityEngine.Object.Destroy(playerTV.gameObject);
					playerPlace = 1;
					player.transform.position = new Vector3(11.9253f, 2.672119f, -3.596642f);
					playerCamera.transform.parent = player;
					playerCamera.eulerAngles = new Vector3(0, 0, 0);
					playerCamera.transform.localPosition = new Vector3(0, 0.9070835f, 0);
					player.transform.position = new Vector3(21.16221f, 2.672119f, -5.666597f);
					dying = false;
					partnerDied = true;
					gotoPartII = true;
					Vector3 partnerPos = partner.transform.position;
					partnerPos.y = -10;
					partner.transform.position = partnerPos;
					// lovedOnePlace 4 with playerAction 0 is the state the part II and variation 3
					// code expects.
					lovedOnePlace = 4;
					door.transform.position = new Vector3(-50, -50, -50);
					// Records what the player was doing at death: 0 standing, 2 bed, 3 chair.
					playerDeathActivity = playerAction;
					playerAction = 0;
				}
			}
			else
			{
				// Meter below zero: clamped to 0 and the health view destroyed. The death pose
				// depends on where the partner is: bed, standing or chair.
				if (!(meterLife >= 0))
				{
					meterLife = 0;
					dying = true;
					UnityEngine.Object.Destroy(healthCamera.gameObject);
					if (lovedOnePlace == 2)
						lover.animation.CrossFade("dead");
					else
					{
						if (lovedOnePlace == 1)
							lover.animation.CrossFade("deadStanding");
						else
						{
							if (lovedOnePlace == 3)
								lover.animation.CrossFade("deadSitting");
						}
					}
					loverSound02.audio.Stop();
				}
				else
				{
					// The new speed falls in -0.02 to 0.08, and a negative value makes the meter
					// rise. The next change comes 0 to 5 s later.
					if (!(Time.time <= nextMeterChange))
					{
						meterSpeed = UnityEngine.Random.value * 0.1f - 0.02f;
						nextMeterChange = UnityEngine.Random.value * 5;
						nextMeterChange += Time.time;
					}
					// At the default 0.05 the meter loses about 0.0167 per second, so a full meter
					// lasts about 60 s. At 0.08 it lasts about 37.5 s.
					meterLife -= meterSpeed * Time.deltaTime / 3;
					Vector3 meterScale = meterHolder.transform.localScale;
					meterScale.y = meterLife;
					meterHolder.transform.localScale = meterScale;
					// almostDead lets the 0.3 crossing switch the sounds only once; the writhing
					// pose applies only in the bed.
					if (!(meterLife >= 0.3f) && !almostDead)
					{
						if (lovedOnePlace == 2)
							lover.animation.CrossFade("writhing");
						loverSound01.audio.Stop();
						loverSound02.audio.Play();
						almostDead = true;
					}
				}
			}
		}
		if (gotoPartII)
		{
			// One-time step: a blackScreen is spawned at this object and both fences are raised to
			// fixed heights.
			if (!turnedBlack)
			{
				UnityEngine.Object.Instantiate(blackScreen, this.transform.position, this.transform.rotation);
				turnedBlack = true;
				Vector3 fence01Pos = fence01.transform.position;
				fence01Pos.y = 3.284196f;
				fence01.transform.position = fence01Pos;
				Vector3 fence02Pos = fence02.transform.position;
				fence02Pos.y = 4.326462f;
				fence02.transform.position = fence02Pos;
			}
			// Counts from about 1 down to 0, roughly 10 s, holding playerAction at 4, then ends
			// the blackout and enters partII.
			if (!(deathTransCtdn <= 0))
			{
				liveLoverCam.camera.enabled = false;
				deathTransCtdn -= 0.1f * Time.deltaTime;
				playerAction = 4;
			}
			else
			{
				gotoPartII = false;
				partII = true;
				blackcamera.camera.enabled = false;
			}
		}
		else
		{
			if (partII)
			{
				imagination01.transform.LookAt(player);
				// When returnToHome is set, this switches to variation 3; arrivingHome stays true
				// for exactly one frame.
				if (returnToHome)
				{
					returnToHome = false;
					arrivingHome = true;
					menuScript.variation = 3;
				}
				else
				{
					if (arrivingHome)
						arrivingHome = false;
				}
			}
		}
	}
	else
	{
		if (menuScript.variation == 3)
		{
			// Variation 3 setup runs once: the partner goes to bed, and door, grave and fences
			// drop to y -5. playerAction becomes 4 so later releases take the imagination branch,
			// and invisimaze rises.
			if (!variationIIIbegun)
			{
				imagination03.audio.Play();
				lovedOnePlace = 2;
				lovedOneSleeping = true;
				lover.animation.Play("lying");
				partner.transform.position = new Vector3(13.01128f, 1.841049f, -1.879044f);
				partner.transform.eulerAngles = new Vector3(283.1744f, 200.9772f, 231.5343f);
				partner.transform.parent = house;
				variationIIIbegun = true;
				Vector3 doorPos = door.transform.position;
				doorPos.y = -5;
				door.transform.position = doorPos;
				Vector3 doorAngles = door.transform.eulerAngles;
				doorAngles.y = 5.592619f;
				door.transform.eulerAngles = doorAngles;
				Vector3 gravePos = grave.transform.position;
				gravePos.y = -5;
				grave.transform.position = gravePos;
				Vector3 fence01Pos = fence01.transform.position;
				fence01Pos.y = -5;
				fence01.transform.position = fence01Pos;
				Vector3 fence02Pos = fence02.transform.position;
				fence02Pos.y = -5;
				fence02.transform.position = fence02Pos;
				playerAction = 4;
				Vector3 mazePos = invisimaze.transform.position;
				mazePos.y = 3.781494f;
				invisimaze.transform.position = mazePos;
				variationIIIbeginning = true;
			}
			else
			{
				// variationIIIbeginning is true only on the setup frame.
				if (variationIIIbeginning)
					variationIIIbeginning = false;
			}
			if (gameEnd)
			{
				// After gameEnd the shared countdown keeps falling and the application quits once
				// it passes -1.
				if (!(deathTransCtdn <= -1))
				{
					deathTransCtdn -= 0.1f * Time.deltaTime;
				}
				else
					Application.Quit();
			}
		}
	}
	if (partII || menuScript.variation == 3)
	{
		// Every 20 to 40 s one of two bird sounds plays, with even odds. A roll of exactly 2 plays
		// neither.
		birdTime -= returnIncrement * Time.deltaTime;
		if (!(birdTime >= 0))
		{
			birdTime = UnityEngine.Random.value * 20 + 20;
			float birdRoll = UnityEngine.Random.value * 2;
			if (!(birdRoll >= 1))
			{
				birdSound01.audio.Play();
			}
			else
			{
				if (!(birdRoll >= 2))
					birdSound02.audio.Play();
			}
		}
	}
	if (partII || menuScript.variation == 3)
	{
		// Same pattern as the birds, with a 10 to 20 s gap.
		creakTime -= returnIncrement * Time.deltaTime;
		if (!(creakTime >= 0))
		{
			creakTime = UnityEngine.Random.value * 10 + 10;
			float creakRoll = UnityEngine.Random.value * 2;
			if (!(creakRoll >= 1))
			{
				creakSound01.audio.Play();
			}
			else
			{
				if (!(creakRoll >= 2))
					creakSound02.audio.Play();
			}
		}
	}
}

/// <summary>
/// Selection only works while the player is standing, so triggers are ignored from the bed or
/// chair.
/// </summary>
public virtual void OnTriggerEnter(Collider other)
{
	if (playerPlace == 1)
	{
		if (other.gameObject == bed.gameObject)
		{
			// In variation 3 the bed selects the partner for a grab unless the hand is already
			// held; elsewhere it lights and selects the bed.
			if (menuScript.variation == 3)
			{
				if (!holdingHand)
				{
					loverHighlightR.renderer.enabled = true;
					partnerSelect = true;
				}
			}
			else
			{
				bedLight.light.enabled = true;
				bedSelect = true;
			}
		}
		else
		{
			// The chair can't be selected in variation 3.
			if (other.gameObject == chair.gameObject && menuScript.variation != 3)
			{
				chairLight.light.enabled = true;
				chairSelect = true;
			}
			else
			{
				if (other.gameObject == abovePlayer.gameObject)
				{
					// Entering abovePlayer during the death transition, before the first gate and
					// below variation 3, shows imagination01's camera and makes the gate a trigger
					// so it can be passed. When the hand is held in variation 3, it starts the
					// lift instead.
					if (playerAction == 4 && !leftFirstGate && menuScript.variation < 3)
					{
						imagination01.camera.depth = 2;
						// Sets the property by name through the Boo runtime rather than a typed
						// assignment.
						RuntimeServices.SetProperty(gate.collider, "isTrigger", true);
					}
					else
					{
						if (menuScript.variation == 3 && holdingHand)
						{
							liftingUp = true;
						}
					}
				}
			}
		}
	}
}

/// <summary>
/// Leaving clears the matching selection with no playerPlace check, so a flag set while standing is
/// still cleared later.
/// </summary>
public virtual void OnTriggerExit(Collider other)
{
	if (other.gameObject == bed.gameObject)
	{
		bedLight.light.enabled = false;
		bedSelect = false;
		loverHighlightR.renderer.enabled = false;
		partnerSelect = false;
	}
	else
	{
		if (other.gameObject == chair.gameObject)
		{
			chairLight.light.enabled = false;
			chairSelect = false;
		}
		else
		{
			if (other.gameObject == abovePlayer.gameObject)
			{
				// Undoes the abovePlayer entry effects: the camera drops back, the gate is solid
				// again and the lift stops.
				imagination01.camera.depth = -2;
				RuntimeServices.SetProperty(gate.collider, "isTrigger", false);
				liftingUp = false;
			}
		}
	}
}

/// <summary>
/// Called on each dying frame so the bed highlight can't stay lit.
/// </summary>
public virtual void turnOffSensorLights()
{
	bedLight.light.enabled = false;
}
/// <summary>
/// Sets the same defaults as the field initializers and takes whichPart from menuScript at
/// construction time.
/// </summary>
public sensorScript()
{
	playerPlace = 1;
	meterLife = 1f;
	meterSpeed = 0.05f;
	nextMeterChange = 5f;
	lovervariation = 1;
	returnTimer = 180f;
	returnIncrement = 1;
	deathTransCtdn = 2;
	birdTime = 5;
	creakTime = 7;
	whichPart = menuScript.variation;
}

/// <summary>
/// Hides the cursor, fills several references by scene object name, and forces a variation below 1
/// up to 2. Find returns null for a missing name, so the .transform or .light access that follows
/// throws.
/// </summary>
public virtual void Main()
{
	Screen.showCursor = false;
	if (menuScript.variation < 1)
		menuScript.variation = 2;
	liveLoverCam = GameObject.Find("liveLoverCam").transform;
	playerSeesLover = GameObject.Find("playerSeesLover").transform;
	blackcamera = GameObject.Find("blackcamera").transform;
	chairLight = GameObject.Find("chairLight").transform;
	throughWindow = GameObject.Find("throughwindow").transform;
	// The same object as throughWindow, taken as its Light component.
	throughWindowC = GameObject.Find("throughwindow").light;
}
}
