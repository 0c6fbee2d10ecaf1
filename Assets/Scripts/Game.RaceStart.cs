/*
 * Sets up a race for the given stage by first choosing the player's runner model from
 * MainScene.nowHorseId, showing its skinned meshes and sending every other model far off-course.
 * If hInited is still false it then picks the texture and which rider mesh stands up, resets game
 * data, and allocates fresh per-runner stat arrays. It then charges money and food, fills slot 0
 * with the player's stats and slots 1 to H_MAX-1 with rival stats scaled by stage and starslevel,
 * and places the finish line and boxes. initGame runs before the model swap, and the stat arrays
 * exist before the money check can return. The method returns true only when that whole setup
 * completes.
 */
using UnityEngine;

public partial class Game : MonoBehaviour {
	/// <summary>
	/// stage is 1-based: it indexes hStageM[stage-1], so it must be at least 1 and no larger than
	/// hStageM's length. Returns false both when setup already ran (hInited true) and when
	/// checkFoodAndMoney refuses the race.
	/// </summary>
	public virtual bool initRaceStart(int stage)
	{ 
		// skillR is never changed, so the player's luck hLuck[0] is always 0.
		int skillR = 0;
		Vector3 pos;
		isPause  = false;
		initGame();
		// Id 4 picks tiger1, and ids 5, 6 and 7 pick mybug1, hrchr1 and drago1. Any other id,
		// including 0 to 3, falls through to the horse1 branch at the end.
		if(MainScene.nowHorseId == 4) {		
			// The Horse component is looked up by its string name, and each branch leaves it
			// enabled on the chosen model only.
			tiger1.GetComponent("Horse").active = true;
			horse1.GetComponent("Horse").active = false;
			mybug1.GetComponent("Horse").active = false;
			hrchr1.GetComponent("Horse").active = false;
			drago1.GetComponent("Horse").active = false;
			// GetComponentsInChildren with typeof(SkinnedMeshRenderer) returns only that type, so
			// the as-cast never yields null here; an empty child list just skips the loop.
			Component[] tiger1Renderers = tiger1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < tiger1Renderers.Length ; i++ ) ( tiger1Renderers[i] as SkinnedMeshRenderer ).active = true;
			
			Component[] horse1Renderers = horse1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < horse1Renderers.Length ; i++ ) ( horse1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] horse1ManRenderers = horse1Man.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < horse1ManRenderers.Length ; i++ ) ( horse1ManRenderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] mybug1Renderers = mybug1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < mybug1Renderers.Length ; i++ ) ( mybug1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] jiangshiRenderers = jiangshi.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < jiangshiRenderers.Length ; i++ ) ( jiangshiRenderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] hrchr1Renderers = hrchr1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < hrchr1Renderers.Length ; i++ ) ( hrchr1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] drago1Renderers = drago1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < drago1Renderers.Length ; i++ ) ( drago1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			// Slot 0 of hHorse is the player's runner; the setup below reads its particle emitter
			// and its z position from this slot.
			hHorse[0] = tiger1;
			
			// Each unused model gets y set to -100 and x and z shifted by -100. For example (2, 0,
			// 10) becomes (-98, -100, -90). The shift is relative, so every call pushes the model
			// a further 100 units away.
			pos = horse1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			horse1.position = pos;
			
			pos = horse1Man.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			horse1Man.position = pos;
			
			pos = jiangshi.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			jiangshi.position = pos;
			
			pos = mybug1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			mybug1.position = pos;
			
			pos = hrchr1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			hrchr1.position = pos;
			
			pos = drago1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			drago1.position = pos;

			// Only y is set on the chosen model, keeping its x and z. The heights per model are
			// 0.2 for tiger1, 0.7 for mybug1, 0.3 for hrchr1, 0.2 for drago1 and 5.4 for horse1.
			pos = tiger1.position;
			pos.y = 0.2f;
			tiger1.position = pos;
			}
		else if(MainScene.nowHorseId == 5) {
			tiger1.GetComponent("Horse").active = false;
			horse1.GetComponent("Horse").active = false;
			mybug1.GetComponent("Horse").active = true;
			hrchr1.GetComponent("Horse").active = false;
			drago1.GetComponent("Horse").active = false;
			Component[] tiger1Renderers = tiger1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < tiger1Renderers.Length ; i++ ) ( tiger1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] horse1Renderers = horse1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < horse1Renderers.Length ; i++ ) ( horse1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] horse1ManRenderers = horse1Man.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < horse1ManRenderers.Length ; i++ ) ( horse1ManRenderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] mybug1Renderers = mybug1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < mybug1Renderers.Length ; i++ ) ( mybug1Renderers[i] as SkinnedMeshRenderer ).active = true;
			
			Component[] jiangshiRenderers = jiangshi.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < jiangshiRenderers.Length ; i++ ) ( jiangshiRenderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] hrchr1Renderers = hrchr1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < hrchr1Renderers.Length ; i++ ) ( hrchr1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] drago1Renderers = drago1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < drago1Renderers.Length ; i++ ) ( drago1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			hHorse[0] = mybug1;
			
			pos = horse1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			horse1.position = pos;
			
			pos = horse1Man.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			horse1Man.position = pos;

			pos = jiangshi.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			jiangshi.position = pos;
			
			pos = tiger1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			tiger1.position = pos;
			
			pos = hrchr1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			hrchr1.position = pos;
			
			pos = drago1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			drago1.position = pos;

			pos = mybug1.position;
			pos.y = 0.7f;
			mybug1.position = pos;
		}
		else if(MainScene.nowHorseId == 6) {
			tiger1.GetComponent("Horse").active = false;
			horse1.GetComponent("Horse").active = false;
			mybug1.GetComponent("Horse").active = false;
			hrchr1.GetComponent("Horse").active = true;
			drago1.GetComponent("Horse").active = false;
			Component[] tiger1Renderers = tiger1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < tiger1Renderers.Length ; i++ ) ( tiger1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] horse1Renderers = horse1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < horse1Renderers.Length ; i++ ) ( horse1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] horse1ManRenderers = horse1Man.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < horse1ManRenderers.Length ; i++ ) ( horse1ManRenderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] mybug1Renderers = mybug1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < mybug1Renderers.Length ; i++ ) ( mybug1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] jiangshiRenderers = jiangshi.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < jiangshiRenderers.Length ; i++ ) ( jiangshiRenderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] hrchr1Renderers = hrchr1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < hrchr1Renderers.Length ; i++ ) ( hrchr1Renderers[i] as SkinnedMeshRenderer ).active = true;
			
			Component[] drago1Renderers = drago1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < drago1Renderers.Length ; i++ ) ( drago1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			hHorse[0] = hrchr1;
			
			pos = horse1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			horse1.position = pos;
			
			pos = horse1Man.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			horse1Man.position = pos;
			
			pos = jiangshi.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			jiangshi.position = pos;
			
			pos = tiger1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			tiger1.position = pos;
			
			pos = mybug1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			mybug1.position = pos;
			
			pos = drago1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			drago1.position = pos;

			pos = hrchr1.position;
			pos.y = 0.3f;
			hrchr1.position = pos;
		}
		else if(MainScene.nowHorseId == 7) {
			tiger1.GetComponent("Horse").active = false;
			horse1.GetComponent("Horse").active = false;
			mybug1.GetComponent("Horse").active = false;
			hrchr1.GetComponent("Horse").active = false;
			drago1.GetComponent("Horse").active = true;
			Component[] tiger1Renderers = tiger1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < tiger1Renderers.Length ; i++ ) ( tiger1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] horse1Renderers = horse1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < horse1Renderers.Length ; i++ ) ( horse1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] horse1ManRenderers = horse1Man.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < horse1ManRenderers.Length ; i++ ) ( horse1ManRenderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] mybug1Renderers = mybug1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < mybug1Renderers.Length ; i++ ) ( mybug1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] jiangshiRenderers = jiangshi.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < jiangshiRenderers.Length ; i++ ) ( jiangshiRenderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] hrchr1Renderers = hrchr1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < hrchr1Renderers.Length ; i++ ) ( hrchr1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] drago1Renderers = drago1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < drago1Renderers.Length ; i++ ) ( drago1Renderers[i] as SkinnedMeshRenderer ).active = true;
			
			hHorse[0] = drago1;
			
			pos = horse1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			horse1.position = pos;
			
			pos = horse1Man.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			horse1Man.position = pos;
			
			pos = jiangshi.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			jiangshi.position = pos;
			
			pos = tiger1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			tiger1.position = pos;
			
			pos = mybug1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			mybug1.position = pos;
			
			pos = hrchr1.position;
			pos.y = -100;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			hrchr1.position = pos;

			pos = drago1.position;
			pos.y = 0.2f;
			drago1.position = pos;
		}
		else {
			tiger1.GetComponent("Horse").active = false;
			horse1.GetComponent("Horse").active = true;
			mybug1.GetComponent("Horse").active = false;
			hrchr1.GetComponent("Horse").active = false;
			drago1.GetComponent("Horse").active = false;
			Component[] tiger1Renderers = tiger1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < tiger1Renderers.Length ; i++ ) ( tiger1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] horse1Renderers = horse1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < horse1Renderers.Length ; i++ ) ( horse1Renderers[i] as SkinnedMeshRenderer ).active = true;
			
			Component[] horse1ManRenderers = horse1Man.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < horse1ManRenderers.Length ; i++ ) ( horse1ManRenderers[i] as SkinnedMeshRenderer ).active = true;
			
			Component[] mybug1Renderers = mybug1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < mybug1Renderers.Length ; i++ ) ( mybug1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] jiangshiRenderers = jiangshi.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < jiangshiRenderers.Length ; i++ ) ( jiangshiRenderers[i] as SkinnedMeshRenderer ).active = true;
			
			Component[] hrchr1Renderers = hrchr1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < hrchr1Renderers.Length ; i++ ) ( hrchr1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			Component[] drago1Renderers = drago1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( int i = 0 ; i < drago1Renderers.Length ; i++ ) ( drago1Renderers[i] as SkinnedMeshRenderer ).active = false;
			
			hHorse[0] = horse1;

			pos = horse1.position;
			pos.y = 5.4f;
			horse1.position = pos;
			// Here the other models are shifted only in x and z; their y is left as it was, unlike
			// in the other branches.
			pos = tiger1.position;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			tiger1.position = pos;
			pos = mybug1.position;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			mybug1.position = pos;
			
			pos = hrchr1.position;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			hrchr1.position = pos;
			
			pos = drago1.position;
			pos.z = pos.z - 100;
			pos.x = pos.x - 100;
			drago1.position = pos;
		}		
		// Everything below runs only while hInited is false, and it sets hInited at its end. A
		// second call without a reset elsewhere skips straight to returning false.
		if (hInited == false) {
			// Both branches treat ids 0 to 2 alike: ids 0 and 1 and 2 map to hTexture 0, 3 and 4,
			// with horse1Man raised to 5.7. They differ only for id 3, where the gamble state uses
			// hTexture[0] with the rider, and other states use hTexture[6] with jiangshi raised
			// instead. Ids 4 to 7 set no texture here.
			if(curState == STATE_GAMBLE)
			{
				if(MainScene.nowHorseId == 0) {
					myHorseMat.mainTexture = hTexture[0];
					pos = horse1Man.position;
					pos.y = 5.7f;
					horse1Man.position = pos;
					pos = jiangshi.position;
					pos.y = -100;
					jiangshi.position = pos;
				}
				else if(MainScene.nowHorseId == 1) {
					myHorseMat.mainTexture = hTexture[3];
					pos = horse1Man.position;
					pos.y = 5.7f;
					horse1Man.position = pos;
					pos = jiangshi.position;
					pos.y = -100;
					jiangshi.position = pos;
				}
				else if(MainScene.nowHorseId == 2) {
					myHorseMat.mainTexture = hTexture[4];
					pos = horse1Man.position;
					pos.y = 5.7f;
					horse1Man.position = pos;
					pos = jiangshi.position;
					pos.y = -100;
					jiangshi.position = pos;
				}
				else if(MainScene.nowHorseId == 3) {
					myHorseMat.mainTexture = hTexture[0];
					pos = horse1Man.position;
					pos.y = 5.7f;
					horse1Man.position = pos;
					pos = jiangshi.position;
					pos.y = -100;
					jiangshi.position = pos;
				}
			}
			else
			{
				if(MainScene.nowHorseId == 0) {
					myHorseMat.mainTexture = hTexture[0];
					pos = horse1Man.position;
					pos.y = 5.7f;
					horse1Man.position = pos;
					pos = jiangshi.position;
					pos.y = -100;
					jiangshi.position = pos;
				}
				else if(MainScene.nowHorseId == 1) {
					myHorseMat.mainTexture = hTexture[3];
					pos = horse1Man.position;
					pos.y = 5.7f;
					horse1Man.position = pos;
					pos = jiangshi.position;
					pos.y = -100;
					jiangshi.position = pos;
				}
				else if(MainScene.nowHorseId == 2) {
					myHorseMat.mainTexture = hTexture[4];
					pos = horse1Man.position;
					pos.y = 5.7f;
					horse1Man.position = pos;
					pos = jiangshi.position;
					pos.y = -100;
					jiangshi.position = pos;
				}
				else if(MainScene.nowHorseId == 3) {
					myHorseMat.mainTexture = hTexture[6];
					pos = horse1Man.position;
					pos.y = -100;
					horse1Man.position = pos;
					pos = jiangshi.position;
					pos.y = 5.7f;
					jiangshi.position = pos;
				}
			}
		
			initGameData();

			isCtrlMode = false;
		
			// The player's runner must have a ParticleEmitter child, since the result is used
			// without a null check. Its emission is switched off at the start.
			ParticleEmitter particleEmitter1 = hHorse[0].GetComponentInChildren(typeof(ParticleEmitter)) as ParticleEmitter;
			particleEmitter1.emit = false;

			runTimes = 0;
		
			
			// RaceM is read with the stage value as passed in, before any later adjustment. For
			// example, stage 1 reads hStageM[0]. RaceM later becomes the finish line's z.
			RaceM = hStageM[stage-1];
			
			
			// This object is placed 3 units ahead of the player's runner in z, keeping its own x
			// and y.
			pos = this.transform.position;
			pos.z = hHorse[0].position.z + 3;
			this.transform.position = pos;
			
			
			arrowoffset.z = 5.6f;
			arrowoffset.x = -2;
			
			initBoxPos();
			
			hEnds = 0;
			
			hMySort = 0;
			
			readyTimes = 0;

			// All runners are rewound, then setAllHorsePlay(false) is called.
			setAllHorseRewind();
			setAllHorsePlay(false);
			
			// The arrays are recreated on every setup, sized H_MAX and zero-filled. Any slot not
			// assigned below stays 0, for example hSpeedAdd[0].
			hSpeed =new float[H_MAX];
			hSpeedAdd =new float[H_MAX];
		
			hPower =new float[H_MAX];
		
		
			hRecovery=new float[H_MAX];
		
			hStamina=new float[H_MAX];

			hTimes=new int[H_MAX];
			
			hLuck=new int[H_MAX];
			
			hSort=new int[H_MAX];
			hRunning=new int[H_MAX];
			
			// Any result other than 1 returns before money or food is charged. hInited then stays
			// false, so a later call runs this setup again. The check and the cost arrays use
			// hStage, not the stage parameter.
			if(checkFoodAndMoney(hStage) !=1)
			{
				return false;
			}			
			
			//馬券を購入するとお金が減る
			myMoney-=hStageD[hStage-1];
			// The food cost adds nowHorseId to the stage cost, so model 7 costs 7 more food than
			// model 0. Both totals are written to PlayerPrefs right away.
			myFood-=hStageF[hStage-1]+MainScene.nowHorseId;
			PlayerPrefs.SetInt("myMoney",myMoney);
			PlayerPrefs.SetInt("myFood",myFood);
			// The player's stats come from per-model arrays indexed by nowHorseId, so those arrays
			// need an entry for every id in use, up to 7. Power starts full.
			hSpeed[0] = mySpeed[MainScene.nowHorseId]; 
			hPower[0] = H_POWER_MAX;
			hRecovery[0] = myRecovery[MainScene.nowHorseId];
			hStamina[0] = myStamina[MainScene.nowHorseId];
			
			hMySpeedPower = mySpeedPower[MainScene.nowHorseId];
			
			hTimes[0] = 0;
			
			hLuck[0] = skillR;
			
			hSort[0] = 0;
			hRunning[0] = 1;

			// Only starslevel 1 or 0 fills the rival slots. Any other value leaves slots 1 to
			// H_MAX-1 at zero speed, power and stamina.
			if(starslevel == 1)
			{
				if(stage < 24)
				{
					// Below stage 24 the rivals use stage minus 4; for example, stage 10 is
					// treated as 6. RaceM was already read at the top, so the finish line is not
					// affected by this change.
					stage = stage -4;
					for(int i = 1;i<H_MAX;i++)
					{
						// Worked example at adjusted stage 6: bonus = 0.1 * (3/30) * r with r in
						// 0.5..1.2, giving 0.005..0.012. Below stage 3 the bonus turns negative
						// and is clamped to 0; the !(bonus >= 0) form also turns NaN into 0.
						float bonus = 0.1f * ((stage - 3)/30f) * Random.Range(0.5f,1.2f);
						if(!(bonus >= 0))bonus = 0;
						// At adjusted stage 6, speed is H_SPEED_BASE + 5/105 (about 0.0476) +
						// bonus, recovery is 0.01 + 5/5000 = 0.011, and stamina is 0.0012 -
						// 5/100000 = 0.00115. Higher stages give faster recovery and a smaller
						// stamina value.
						hSpeed[i] = H_SPEED_BASE + ((stage-1)/105f) + bonus;
						hSpeedAdd[i] = 0;
						hPower[i] = H_POWER_MAX;
						hRecovery[i] = 0.01f + (stage-1)/5000f;
						hStamina[i] = 0.0012f - (stage-1)/100000f;
						// Random.Range(0f, 0.05f) is cast to int, which truncates to 0, so rival
						// luck is always 0.
						hLuck[i] = (int)Random.Range(0f,0.05f);
						hTimes[i] = 0;
						hSort[i] = 0;
						hRunning[i] = 1;
					}
				}
				else
				{
					// From stage 24 up, the formulas are frozen at stage 22 and speed alone grows
					// by 0.002 per stage above 22. The stage is not reduced by 4 in this branch.
					int frozenStage = 17 + 5;
					
					for(int i2=1;i2<H_MAX;i2++)
					{
						float bonus = 0.1f * ((frozenStage - 3)/30f) * Random.Range(0.5f,1.2f);
						if(!(bonus >= 0))bonus = 0;
						// Worked example at stage 30: base 21/105 = 0.2, bonus = 0.1 * (19/30) *
						// r, about 0.032..0.076, plus 8 * 0.002 = 0.016. Recovery is 0.0142 and
						// stamina is 0.00099 for every stage in this branch.
						hSpeed[i2] = H_SPEED_BASE + ((frozenStage-1)/105f) + bonus + (stage-frozenStage) * 0.002f;
						hSpeedAdd[i2] = 0;
						hPower[i2] = H_POWER_MAX;
						hRecovery[i2] = 0.01f + (frozenStage-1)/5000f;
						hStamina[i2] = 0.0012f - (frozenStage-1)/100000f;
						hLuck[i2] = (int)Random.Range(0f,0.05f);
						hTimes[i2] = 0;
						hSort[i2] = 0;
						hRunning[i2] = 1;
					}
				} 
			}
			else if(starslevel == 0)
			{
				// With starslevel 0 the stage is used unadjusted at every stage. For example,
				// stage 1 gives a bonus clamped to 0, speed H_SPEED_BASE, recovery 0.01 and
				// stamina 0.0012.
				for(int i3=1;i3<H_MAX;i3++)
				{
					float bonus = 0.1f * ((stage - 3)/30f) * Random.Range(0.5f,1.2f);
					if(!(bonus >= 0))bonus = 0;
					hSpeed[i3] = H_SPEED_BASE + ((stage-1)/105f) + bonus;
					hSpeedAdd[i3] = 0;
					hPower[i3] = H_POWER_MAX;
					hRecovery[i3] = 0.01f + (stage-1)/5000f;
					hStamina[i3] = 0.0012f - (stage-1)/100000f;
					hLuck[i3] = (int)Random.Range(0f,0.05f);
					hTimes[i3] = 0;
					hSort[i3] = 0;
					hRunning[i3] = 1;
				}
			}
			
		
			// The start z from getz() is truncated to an int.
			target_startz = (int)getz();
			
			int sp_temZ = RaceM;
			//ゴール位置
			pos = finishLine.position;
			pos.z =  sp_temZ;
			finishLine.position = pos;
			
			// Each box and the mushroom has only z set to -100, keeping its x and y.
			pos = strBox.position;
			pos.z = -100;
			strBox.position = pos;
			//スピードアップ箱初期位置
			pos = speedBox.position;
			pos.z = -100;
			speedBox.position = pos;
			pos = foodBox.position;
			pos.z =-100;
			foodBox.position = pos;
			pos = moneyBox.position;
			pos.z =-100;
			moneyBox.position = pos;
			pos = trapBox.position;
			pos.z =-100;
			trapBox.position = pos;
			pos = mushroom.position;
			pos.z =-100;
			mushroom.position = pos;
			// Setting hInited blocks this setup from running on the next call, and gOver is
			// cleared for the new race.
			hInited = true;
			gOver = false;
			return true;			
		} 
		return false;
	}
}
