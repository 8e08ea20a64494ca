/*
 * Runs a once-per-second coroutine that drives the virus match, the dialogue, the win screen and
 * lobby upkeep for MenuManager2, plus two short waiting coroutines and a room-cell check. Each
 * pass reads shared fields such as myPlace, team, LootMaker.menuXgame, the vBox flags and the
 * per-slot disconnect counters. It updates UI objects found under newMain and pushes changes to
 * every client through Photon RPCs such as HPreg, viruses, MyVbox, vBox, parameters, disc and
 * discx. The choices of who carries the virus box and whether it reached a Gubby are guarded by
 * PhotonNetwork.IsMasterClient, and RPCs spread the result. Values go out through fields like
 * tempMe and tempParameter set just before each RPC, so those fields hold only the last values
 * sent.
 */
using System;
using System.Collections;
using System.Security.Cryptography;

using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;

public partial class MenuManager2 : MonoBehaviourPunCallbacks {

	/// <summary>
	/// Loops forever with no break, so it must be started with StartCoroutine and ends only when
	/// stopped. Each pass waits one second first. A pass that shows the win screen waits a further
	/// 1.5 seconds, so that pass takes 2.5 seconds.
	/// </summary>
	IEnumerator onesecond()
	{
		
				while(true){
					yield return new WaitForSeconds(1);
					cOneSec();
			// Any nonzero killsChecker adds exactly one to myKills, saves it under the key myKills
			// and clears the flag, whatever its value was.
			if(killsChecker != 0){myKills++;SaveScore2("myKills",  myKills);killsChecker = 0;}
					if(myPlace != 0  ){


						
						// Reads the static int field named hp plus the place number by reflection,
						// so myPlace 3 reads hp3. GetValue(null) works only for a static field,
						// and a name with no such field makes GetField return null.
						int myHp = (int)typeof(MenuManager2).GetField("hp"+myPlace.ToString()).GetValue(null);
						tempMaxHP = 0;
						// regen counts down by one per second and stops at zero.
						if(regen > 0 ){regen -= 1;}
						// When current HP is above myMaxHP, all clients get HPreg with this place,
						// myMaxHP and 0.
						if(myHp > 0 && myHp > myMaxHP){
							tempMe = myPlace;
							tempMaxHP = 0;
							tempHPreg = myMaxHP;
							photonView.RPC("HPreg", RpcTarget.All, tempMe, tempHPreg, tempMaxHP);
						}



						// findsRcount drops by one each second while the player has a place, and
						// its label shows the new value. It is not clamped at zero here.
						findsRcount--;
						fRCount.text = findsRcount.ToString();
					}

					

					

				// Virus-mode work, run only while LootMaker.menuXgame is 1.
				if(LootMaker.menuXgame == 1 ){//virus

						if(myPlace != 0){
						// virusCheck climbs from 0 to 8 and a roll happens on the pass that finds
						// it at 8, so from 0 the ninth pass rolls.
						if(virusCheck < 8){
							virusCheck += 1;
							}else{
							virusCheck = 0;

							// Each roll takes four random bytes as an Int32, makes it non-negative
							// and maps it with modulo n plus one. A value of 13 gives 13 % 2 + 1 =
							// 2 for virusRoll. The ranges are 1–2 for virusRoll and directionRoll,
							// 1–6 for the two step rolls and 1–4 for sizeStepRoll.
							byte[] buffer =new byte[4];
							using(RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider()) {
								rng.GetBytes(buffer);
								int result = BitConverter.ToInt32(buffer, 0);
								result = Mathf.Abs(result);
								virusRoll = result % 2+1;
							  }

							byte[] buffer2 =new byte[4];
							using(RNGCryptoServiceProvider rng2 = new RNGCryptoServiceProvider()) {
								rng2.GetBytes(buffer2);
								int result2 = BitConverter.ToInt32(buffer2, 0);
								result2 = Mathf.Abs(result2);
								stepYRoll = result2 % 6+1;
							  }

							byte[] buffer3 =new byte[4];
							using(RNGCryptoServiceProvider rng3 = new RNGCryptoServiceProvider()) {
								rng3.GetBytes(buffer3);
								int result3 = BitConverter.ToInt32(buffer3, 0);
								result3 = Mathf.Abs(result3);
								stepXRoll = result3 % 6+1;
							  }

							byte[] buffer4 =new byte[4];
							using(RNGCryptoServiceProvider rng4 = new RNGCryptoServiceProvider()) {
								rng4.GetBytes(buffer4);
								int result4 = BitConverter.ToInt32(buffer4, 0);
								result4 = Mathf.Abs(result4);
								directionRoll = result4 % 2+1;
							  }

							  byte[] buffer5 =new byte[4];
							using(RNGCryptoServiceProvider rng5 = new RNGCryptoServiceProvider()) {
								rng5.GetBytes(buffer5);
								int result5 = BitConverter.ToInt32(buffer5, 0);
								result5 = Mathf.Abs(result5);
								sizeStepRoll = result5 % 4+1;
							  }

							tempMe = myPlace;

							// The step rolls are shifted by four after drawing, so stepXRoll and
							// stepYRoll reach the RPC in the range 5 to 10.
							stepXRoll += 4;
							stepYRoll += 4;
							// Every placed client rolls on its own cycle and broadcasts the result
							// tagged with its place, so receivers use the sender's numbers rather
							// than drawing their own.
							photonView.RPC("viruses", RpcTarget.All, tempMe, virusRoll, stepXRoll, stepYRoll, directionRoll, sizeStepRoll);


							// A further roll of 1 to 4 sets virusCheck to 2 when it comes up 1, a
							// one-in-four chance. The next roll then comes on the seventh pass
							// instead of the ninth.
							byte[] buffer6 =new byte[4];
							using(RNGCryptoServiceProvider rng6 = new RNGCryptoServiceProvider()) {
								rng6.GetBytes(buffer6);
								int result6 = BitConverter.ToInt32(buffer6, 0);
								result6 = Mathf.Abs(result6);
								int resultV = result6 % 4+1;

								if(resultV < 2){virusCheck = 2;}
							  }

							}



						// Energy rises by 3 each second while it is below energyVolume, unless
						// mpBlock is 111 or skillStop is nonzero. The check comes before the add,
						// so 98 of 100 becomes 101.
						if(currentEnergy < energyVolume && mpBlock != 111 && skillStop == 0){currentEnergy += 3;}


						GameObject dialogue4 = newMain.transform.Find("dialogue frame 4").gameObject;

					GameObject mych =  newMain.transform.Find("char"+myPlace).gameObject;
					GameObject okV =  newMain.transform.Find("okV").gameObject;

					// okV appears only when this character is within 81.2 units of it, the box is
					// not in state 2 and vBoxCheck is 0. Moving out of range plays okVx and hides
					// dialogue frame 4.
					if(Vector3.Distance(mych.transform.position,  okV.transform.position)< 81.2f && vBoxCheckX != 2){

						if(vBoxCheck == 0){
						okV.SetActive(true);}

					}else{


						if(okV.activeSelf){okV.GetComponent<Animator>().Play("okVx");}
						if(dialogue4.activeSelf){dialogue4.SetActive(false);}
					}

						}//if myplace !0

					//Charge box

					if(vBoxCheckX != 2){

					// Each glow mirrors one of the flags vBoxCheck1 to vBoxCheck6. Slots 1–3 count
					// for team 1 and slots 4–6 for team 2, as the sums below show.
					if(vBoxCheck1 == 1){newMain.transform.Find("virusBox/pic/glow1").gameObject.SetActive(true);}else{newMain.transform.Find("virusBox/pic/glow1").gameObject.SetActive(false);}
					if(vBoxCheck2 == 1){newMain.transform.Find("virusBox/pic/glow2").gameObject.SetActive(true);}else{newMain.transform.Find("virusBox/pic/glow2").gameObject.SetActive(false);}
					if(vBoxCheck3 == 1){newMain.transform.Find("virusBox/pic/glow3").gameObject.SetActive(true);}else{newMain.transform.Find("virusBox/pic/glow3").gameObject.SetActive(false);}
					if(vBoxCheck4 == 1){newMain.transform.Find("virusBox/pic/glow4").gameObject.SetActive(true);}else{newMain.transform.Find("virusBox/pic/glow4").gameObject.SetActive(false);}
					if(vBoxCheck5 == 1){newMain.transform.Find("virusBox/pic/glow5").gameObject.SetActive(true);}else{newMain.transform.Find("virusBox/pic/glow5").gameObject.SetActive(false);}
					if(vBoxCheck6 == 1){newMain.transform.Find("virusBox/pic/glow6").gameObject.SetActive(true);}else{newMain.transform.Find("virusBox/pic/glow6").gameObject.SetActive(false);}

					int team1Charges = vBoxCheck1 + vBoxCheck2 + vBoxCheck3;
					int team2Charges = vBoxCheck4 + vBoxCheck5 + vBoxCheck6;

					// Once both teams hold at least one charge, the box moves to state 2 and
					// MyVbox is broadcast with code 8. The local vBoxCheckX changes at once, so
					// later passes do not resend before the RPC arrives. State 3 is excluded so a
					// delivered box is not reopened.
					if(team1Charges > 0 && team2Charges > 0 && vBoxCheckX != 2 && vBoxCheckX != 3){
						vBoxCheckX = 2;
						tempMe = 8;
						tempParameter = vBoxCheckX;
						photonView.RPC("MyVbox", RpcTarget.All, tempMe, tempParameter);

					}
					//if every teem win  start boxOpenProgress
					}//if( vBoxCheckX != 2)




						// In state 2, every client that already has a carrier checks a radius of 5
						// around the box. It drops the carrier and clears all six glows when both
						// teams, or neither team, are inside that radius.
						if(vBoxCheckX == 2){

						GameObject virusBoxOpend = newMain.transform.Find("virusBox").gameObject;

											if(vBoxTarget != null){

													tempV1 = 0;
													tempV2 = 0;

													Collider2D[] findVBtemp1 = Physics2D.OverlapCircleAll(virusBoxOpend.transform.position, 5);
													foreach (Collider2D hit1 in findVBtemp1){
														if (hit1.tag == "team1"){tempV1 = 1;}
														if (hit1.tag == "team2"){tempV2 = 1;}
													}
													if(tempV1 != 0 && tempV2 != 0){
														vBoxTarget = null;
														vBoxCheckT = 0;
														Debug.Log(" не по нолям: ");

														newMain.transform.Find("virusBox/pic/glow1").gameObject.SetActive(false);
														newMain.transform.Find("virusBox/pic/glow2").gameObject.SetActive(false);
														newMain.transform.Find("virusBox/pic/glow3").gameObject.SetActive(false);
														newMain.transform.Find("virusBox/pic/glow4").gameObject.SetActive(false);
														newMain.transform.Find("virusBox/pic/glow5").gameObject.SetActive(false);
														newMain.transform.Find("virusBox/pic/glow6").gameObject.SetActive(false);

													}
													if(tempV1 == 0 && tempV2 == 0){
														vBoxTarget = null;
														vBoxCheckT = 0;
														Debug.Log("по нолям: ");

														newMain.transform.Find("virusBox/pic/glow1").gameObject.SetActive(false);
														newMain.transform.Find("virusBox/pic/glow2").gameObject.SetActive(false);
														newMain.transform.Find("virusBox/pic/glow3").gameObject.SetActive(false);
														newMain.transform.Find("virusBox/pic/glow4").gameObject.SetActive(false);
														newMain.transform.Find("virusBox/pic/glow5").gameObject.SetActive(false);
														newMain.transform.Find("virusBox/pic/glow6").gameObject.SetActive(false);

													}


											}else{



												// Only the master client picks a new carrier, and
												// only when exactly one team is within 5 units of
												// the box.
												if(PhotonNetwork.IsMasterClient){

												tempV1 = 0;
												tempV2 = 0;

												Collider2D[] findVBtemp1 = Physics2D.OverlapCircleAll(virusBoxOpend.transform.position, 5);
												foreach (Collider2D hit1 in findVBtemp1){
													if (hit1.tag == "team1"){tempV1 = 1;}
													if (hit1.tag == "team2"){tempV2 = 1;}
												}

												if(tempV2 == 0 && tempV1 != 0){

													Collider2D[] findVB = Physics2D.OverlapCircleAll(virusBoxOpend.transform.position, 5);

																	// The first team1 collider found becomes the
																	// carrier, and its place comes from matching it
																	// against char1 to char3. If it matches none,
																	// tempNumber keeps whatever value it held before.
																	foreach (Collider2D hit2 in findVB){
																		if(vBoxTarget == null && hit2.tag == "team1"){

																			GameObject checkVt1 = newMain.transform.Find("char1").gameObject;
																			GameObject checkVt2 = newMain.transform.Find("char2").gameObject;
																			GameObject checkVt3 = newMain.transform.Find("char3").gameObject;
																			vBoxTarget = hit2.gameObject;


																			if(vBoxTarget == checkVt1){tempNumber = 1;}
																			if(vBoxTarget == checkVt2){tempNumber = 2;}
																			if(vBoxTarget == checkVt3){tempNumber = 3;}

																			vBoxCheckT = tempNumber;
																			tempMe = tempNumber;

																			// vBox tells all clients which place now carries the
																			// box.
																			photonView.RPC("vBox", RpcTarget.All, tempMe);

																		}}
															}//tempV2 == 0
														// The team 2 side works the same way, mapping char4
														// to char6 onto places 4 to 6.
														if(tempV1 == 0 && tempV2 != 0){

															Collider2D[] findVB = Physics2D.OverlapCircleAll(virusBoxOpend.transform.position, 5);

																	foreach (Collider2D hit2 in findVB){
																		if(vBoxTarget == null && hit2.tag == "team2"){

																			GameObject checkVt1 = newMain.transform.Find("char4").gameObject;
																			GameObject checkVt2 = newMain.transform.Find("char5").gameObject;
																			GameObject checkVt3 = newMain.transform.Find("char6").gameObject;
																			vBoxTarget = hit2.gameObject;


																			if(vBoxTarget == checkVt1){tempNumber = 4;}
																			if(vBoxTarget == checkVt2){tempNumber = 5;}
																			if(vBoxTarget == checkVt3){tempNumber = 6;}

																			vBoxCheckT = tempNumber;
																			tempMe = tempNumber;

																			photonView.RPC("vBox", RpcTarget.All, tempMe);

																		}}
															}//tempV1 == 0

												}//master
											}//TargetNil

						}//VBcheck == 2






					}//menuXdone 1

		

			// Master-only upkeep for virus mode: the delivery check and the m1t and m2t
			// countdowns.
			if(LootMaker.menuXgame == 1){if(PhotonNetwork.IsMasterClient){//virus 2        parameters
								
			if(vBoxTarget != null && vBoxCheckX == 2){

                GameObject vBoxCarrier = vBoxTarget;

													// If a team1 carrier brings the box within 6.5 units
													// of Gubby, MyVbox goes out with code 9 and value 1,
													// and team2 uses Gubby2 and value 2. Setting
													// vBoxCheckX to 3 right after stops the delivery
													// firing again.
													if(vBoxCarrier.tag == "team1"){GameObject vboxT = newMain.transform.Find("virusBox").gameObject;
																				GameObject virusGubby = newMain.transform.Find("Gubby").gameObject;
																				float giftD = Vector2.Distance(virusGubby.transform.position, vboxT.transform.position);
																				Debug.Log("giftD: " + giftD);
																				if(giftD < 6.5f && vBoxCheckX == 2){tempMe = 9;tempParameter = 1;
																					
																				photonView.RPC("MyVbox", RpcTarget.All, tempMe, tempParameter);vBoxCheckX = 3;

																					}
																					}
													if(vBoxCarrier.tag == "team2"){GameObject vboxT = newMain.transform.Find("virusBox").gameObject;
																				GameObject virusGubby = newMain.transform.Find("Gubby2").gameObject;
																				float giftD = Vector2.Distance(virusGubby.transform.position, vboxT.transform.position);
																				if(giftD < 6.5f && vBoxCheckX == 2){tempMe = 9;
																					tempParameter = 2;
																				    photonView.RPC("MyVbox", RpcTarget.All, tempMe, tempParameter);vBoxCheckX = 3;
																					}
																				}

						}//vBoxTarget					


			// m1t and m2t count down by one per second to zero, and each new value goes to all
			// clients through parameters with codes 3 and 4.
			if(m1t > 0){m1t -= 1;tValue = m1t;tempParameter = 3;tempMe = 0;photonView.RPC("parameters",RpcTarget.All, tempParameter, tValue, tempMe);
				}
			if(m2t > 0){m2t -= 1;tValue = m2t;tempParameter = 4;tempMe = 0;photonView.RPC("parameters",RpcTarget.All, tempParameter, tValue, tempMe);
				}
			
			
			
		}}//menuXgame++++

		// gubbyCheck is cleared on each pass and set again only when a usable object lies within
		// 0.5 units of this character's front sight.
		if(LootMaker.menuXgame == 1){if(myPlace != 0){//dialogue


					gubbyCheck = 0;

        				GameObject frontSight = newMain.transform.Find("char"+myPlace+"/front sight").gameObject;
						
		  			Collider2D[] findCore = Physics2D.OverlapCircleAll(frontSight.transform.position, 0.5f);

					foreach (Collider2D hit in findCore){
						if (hit.gameObject.CompareTag("usable")){

							
							// Team 1 talks to Gubby and team 2 to Gubby2. Dialogue frame 1 is
							// moved onto frame 3 or frame 2. TypeText starts only while masage is
							// empty, so a message being typed is not restarted, but coreA starts
							// on every such pass.
							if(team == 1){if(hit.gameObject.name == "Gubby" && masageCheck == 2){gubbyCheck = 1;
								
								GameObject dialogue1a = newMain.transform.Find("dialogue frame 1").gameObject;
								GameObject dialogue1b = newMain.transform.Find("dialogue frame 3").gameObject;
								dialogue1a.transform.position = dialogue1b.transform.position;
								dialogue1a.SetActive(true);
								dialogue1a.transform.Find("coreInv").gameObject.SetActive(true);
														
								if(masageCheck == 2 && masage.text == ""){StartCoroutine(TypeText());}


								// Any other usable hit, or masageCheck other than 2, hides
								// coreInv. It also hides frame 1 when masageCheck is 1.
								StartCoroutine(coreA());}else{if(masageCheck == 1){newMain.transform.Find("dialogue frame 1").gameObject.SetActive(false);}

								newMain.transform.Find("dialogue frame 1/coreInv").gameObject.SetActive(false);
								

								}}
							if(team == 2){if(hit.gameObject.name == "Gubby2" && masageCheck == 2){gubbyCheck = 1;
								
								GameObject dialogue1a = newMain.transform.Find("dialogue frame 1").gameObject;
								GameObject dialogue1b = newMain.transform.Find("dialogue frame 2").gameObject;
								dialogue1a.transform.position = dialogue1b.transform.position;
								dialogue1a.SetActive(true);
								dialogue1a.transform.Find("coreInv").gameObject.SetActive(true);
								if(masageCheck == 2 && masage.text == ""){StartCoroutine(TypeText());}

								StartCoroutine(coreA());}else{if(masageCheck == 1){newMain.transform.Find("dialogue frame 1").gameObject.SetActive(false);}

								newMain.transform.Find("dialogue frame 1/coreInv").gameObject.SetActive(false);
								

								}}

							}

							}//forech


			// With no Gubby in reach and vBoxCheck not 1, the text is cleared and frame 1 hidden
			// when masageCheck is 2. coreInv is hidden in every case.
			if(gubbyCheck == 0 && vBoxCheck != 1){
									

								if(masageCheck == 2){masage.text = "";

								newMain.transform.Find("dialogue frame 1").gameObject.SetActive(false);
								}
								
								newMain.transform.Find("dialogue frame 1/coreInv").gameObject.SetActive(false);
								
				}


					}}//menuXgame++++


		// Runs on every pass while win is nonzero in virus mode, so each such pass repeats the 1.5
		// seconds of waits before setting the text again.
		if(win != 0 && LootMaker.menuXgame == 1){
			winScreen.SetActive(true);
			RoundT.SetActive(false);
			bIcon.SetActive(false);
			sphere.SetActive(false);

						
			yield return new WaitForSeconds(0.5f);

			
			yield return new WaitForSeconds(1f);

			winText.SetActive(true);

			Text pw = winText.transform.Find("txt").gameObject.GetComponentInChildren<Text>();


			// win names the winning team, so the same team value reads Victory on one branch and
			// Lose on the other. language 1 or 2 picks the text, and gift shows only after more
			// than five rounds. winCheck makes the sound play only once.
			if(win == 1){
					if(team == 1){
					if(language == 1){
						pw.text = "<color=#C1EC5A>Victory!</color>";
						}
						if(language == 2){
						pw.text = "<color=#C1EC5A>Перемога!</color>";

					}
							if(rounds > 5){
							gift.SetActive(true);
							}
							if(winCheck == 0){
							soundX = "s" +28;
							StartCoroutine(addSoundxC());
							winCheck = 1;
							}
					}
					if(team == 2){
					if(language == 1){
						pw.text = "<color=#EC5B81>Lose...</color>";
					}
						if(language == 2){
						pw.text = "<color=#EC5B81>Поразка...</color>";
					}
													if(winCheck == 0){
													soundX = "s" +13;
													StartCoroutine(addSoundxC());
													winCheck = 1;
													}

					}

			}
			if(win == 2){
					if(team == 2){
					if(language == 1){
						pw.text = "<color=#C1EC5A>Victory!</color>";
						}
						if(language == 2){
						pw.text = "<color=#C1EC5A>Перемога!</color>";

					}
							if(rounds > 5){
							gift.SetActive(true);
							}
												if(winCheck == 0){
													soundX = "s" +28;
													StartCoroutine(addSoundxC());
													winCheck = 1;
													}
					}
					if(team == 1){
					if(language == 1){
						pw.text = "<color=#EC5B81>Lose...</color>";
					}
						if(language == 2){
						pw.text = "<color=#EC5B81>Поразка...</color>";
					}
												if(winCheck == 0){
													soundX = "s" +13;
													StartCoroutine(addSoundxC());
													winCheck = 1;
													}
					}
			}
			 
		}

		// Outside a match, the core animation restarts each second while myCorePos is set and
		// playAnimCheck is 0.
		if(LootMaker.menuXgame == 0){
			
			if(myCorePos != 0){
				if(playAnimCheck == 0){
				coreb.GetComponent<Animator>().Play("core");
				
				}
			}

		}

		// When started is 666, each name in dead1 to dead6 that is not "none" shows on its
		// matching label d1 to d6.
		if(started == 666){
				if(dead1 != "none" ){d1.SetActive(true);d1.GetComponentInChildren<Text>().text = dead1;}
				if(dead2 != "none" ){d2.SetActive(true);d2.GetComponentInChildren<Text>().text = dead2;}
				if(dead3 != "none" ){d3.SetActive(true);d3.GetComponentInChildren<Text>().text = dead3;}
				if(dead4 != "none" ){d4.SetActive(true);d4.GetComponentInChildren<Text>().text = dead4;}
				if(dead5 != "none" ){d5.SetActive(true);d5.GetComponentInChildren<Text>().text = dead5;}
				if(dead6 != "none" ){d6.SetActive(true);d6.GetComponentInChildren<Text>().text = dead6;}

		}

		// This client raises discCheck each second and broadcasts it as disc for its place. For
		// every occupied slot the local counter discNx also rises by one. Once it is more than 6
		// ahead of discN, for example disc1 10 and disc1x 17, discx is sent for that slot on each
		// pass, carrying this client's discCheck.
		if(myPlace != 0 && LootMaker.menuXgame  == 1){

			discCheck++;
			tempMe = myPlace;
			tempParameter = discCheck;

			photonView.RPC("disc", RpcTarget.All, tempMe, tempParameter);
			
						if(char1 != 0)
						{disc1x++;
							if(disc1 + 6 < disc1x){tempMe = 1;
						photonView.RPC("discx", RpcTarget.All, tempMe, tempParameter);
						}}
												if(char2 != 0){disc2x++;
															if(disc2 + 6 < disc2x){tempMe = 2;
															photonView.RPC("discx", RpcTarget.All, tempMe, tempParameter);
						}}
												if(char3 != 0){disc3x++;
															if(disc3 + 6 < disc3x){tempMe = 3;
															photonView.RPC("discx", RpcTarget.All, tempMe, tempParameter);
						}}
												if(char4 != 0){disc4x++;
															if(disc4 + 6 < disc4x){tempMe = 4;
															photonView.RPC("discx", RpcTarget.All, tempMe, tempParameter);
						}}
												if(char5 != 0){disc5x++;
															if(disc5 + 6 < disc5x){tempMe = 5;
															photonView.RPC("discx", RpcTarget.All, tempMe, tempParameter);
						}}
												if(char6 != 0){disc6x++;
															if(disc6 + 6 < disc6x){tempMe = 6;
															photonView.RPC("discx", RpcTarget.All, tempMe, tempParameter);
						}}
			}


			// In virus mode, being outside a room resets roomConnect to 0.
			if(LootMaker.menuXgame == 1 && !PhotonNetwork.InRoom){Debug.Log("boba??? " + LootMaker.server);roomConnect = 0;}

		// In the menu with serverCheck 1 and roomConnect nonzero, each pass adds a try while not
		// in a room. At 5, or once in a room, CreateRoom starts and the counter resets. Starting
		// from 1, the fifth pass starts CreateRoom.
		if(LootMaker.menuXgame == 0){

			if(roomConnect != 0){
				if(serverCheck == 1){

					Debug.Log("fail ХХХ");

							if(roomConnect < 5 && !PhotonNetwork.InRoom){roomConnect++;
							Debug.Log(" roomConnect    " + roomConnect);
							}else{StartCoroutine(CreateRoom());
							roomConnect = 0;

							Animator txt0 = sound0.transform.Find("s1").gameObject.GetComponent<Animator>();

							}

				}
			}

		}
				
				
						}}
/// <summary>
/// Waits five seconds and ends without changing any state.
/// </summary>
IEnumerator fivesecond()
	{
		
						yield return new WaitForSeconds(5);
					
			
			
	}
/// <summary>
/// Waits half a second and ends without changing any state.
/// </summary>
IEnumerator onesecond2()
	{
		
				
				yield return new WaitForSeconds(0.5f);
			
			
	}



	/// <summary>
	/// After two seconds, the guarded body reads cell1 and cell2 from the room properties. For each
	/// occupied cell that is not the local slot in player0, it compares the room counter incheckN
	/// with the local inCheckN, and clears the cell if the counter has not risen.
	/// </summary>
	IEnumerator inCheckC()
	{
		
				yield return new WaitForSeconds(2f);
			
			
			
					if(LobbyV == 1 && PhotonNetwork.InRoom && LobbyV == 666){
					
					int c1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell1"];
					int c2 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell2"];
			
			
			yield return new WaitForSeconds(0.5f);

			int ic1;

			
			if(c1 != 0  && player0 != 1){
					ic1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["incheck1"];

					yield return new WaitForSeconds(0.5f);

					// If local inCheck1 is 4 and the room holds 5, the cell stays and inCheck1
					// rereads the room value after the wait. A room value still at 4 sets cell1 to
					// 0 and resets inCheck1.
					if(ic1 > inCheck1){inCheck1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["incheck1"];
					}else{ExitGames.Client.Photon.Hashtable hash = new ExitGames.Client.Photon.Hashtable();
						  hash["cell1"] = 0;
						  PhotonNetwork.CurrentRoom.SetCustomProperties(hash);inCheck1 = 0;}}
			if(c2 != 0  && player0 != 2){
					ic1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["incheck2"];

					yield return new WaitForSeconds(0.5f);



					if(ic1 > inCheck2){inCheck2 = (int)PhotonNetwork.CurrentRoom.CustomProperties["incheck2"];}else{ExitGames.Client.Photon.Hashtable hash = new ExitGames.Client.Photon.Hashtable();
						  hash["cell2"] = 0;
						  PhotonNetwork.CurrentRoom.SetCustomProperties(hash);inCheck2 = 0;}}
			

			// When the local slot's cell already reads 0, player0 is reset to 0 after a short
			// wait.
			if(c1 == 0 && player0 == 1){
				ic1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell1"];
				yield return new WaitForSeconds(0.2f);
				player0 = 0;

			}

			if(c2 == 0 && player0 == 2){
				ic1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell2"];
				yield return new WaitForSeconds(0.2f);
				player0 = 0;

			}

			
			
			
		}

	}//check inRoom
}
