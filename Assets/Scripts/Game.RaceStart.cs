using UnityEngine;

public partial class Game : MonoBehaviour {
	/// <summary>
	/// Called once per race start. Always rearranges the mounts, but charges fees and builds stats
	/// only while hInited is false; returns true only on that first pass, and false if already
	/// initialised or if money or food is short.
	/// </summary>
	public virtual bool initRaceStart(int stage)
	{ 
		int skillR = 0;
		Vector3 pos;
		isPause  = false;
		initGame();
		// Ids 4 to 7 each select one non-horse mount. Any other id falls to the last branch, which
		// uses horse1 with its rider. The chosen mount's Horse component and renderers are
		// switched on and the rest switched off.
		if(MainScene.nowHorseId == 4) {		
			tiger1.GetComponent("Horse").active = true;
			horse1.GetComponent("Horse").active = false;
			mybug1.GetComponent("Horse").active = false;
			hrchr1.GetComponent("Horse").active = false;
			drago1.GetComponent("Horse").active = false;
			int i;
			Component[] I = tiger1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( i = 0 ; i < I.Length ; i++ ) ( I[i] as SkinnedMeshRenderer ).active = true;
			
			int j;
			Component[] J = horse1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( j = 0 ; j < J.Length ; j++ ) ( J[j] as SkinnedMeshRenderer ).active = false;
			
			int k;
			Component[] K = horse1Man.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( k = 0 ; k < K.Length ; k++ ) ( K[k] as SkinnedMeshRenderer ).active = false;
			
			int l;
			Component[] L = mybug1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( l = 0 ; l < L.Length ; l++ ) ( L[l] as SkinnedMeshRenderer ).active = false;
			
			int m;
			Component[] M = jiangshi.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( m = 0 ; m < M.Length ; m++ ) ( M[m] as SkinnedMeshRenderer ).active = false;
			
			int n;
			Component[] N = hrchr1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( n = 0 ; n < N.Length ; n++ ) ( N[n] as SkinnedMeshRenderer ).active = false;
			
			int o;
			Component[] O = drago1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( o = 0 ; o < O.Length ; o++ ) ( O[o] as SkinnedMeshRenderer ).active = false;
			
			// Slot 0 of hHorse is always the player; the particle lookup, camera placement and
			// stats below read it, so it must be set before them.
			hHorse[0] = tiger1;
			
			// Unused mounts are dropped to y = -100 and shifted 100 back and to the side so they
			// stay out of the race. The shift is cumulative, so each call moves them further away.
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

			pos = tiger1.position;
			// Each mount type gets its own ride height, 0.2, 0.7, 0.3 or 5.4, which keeps it on
			// the track.
			pos.y = 0.2f;
			tiger1.position = pos;
			}
		else if(MainScene.nowHorseId == 5) {
			tiger1.GetComponent("Horse").active = false;
			horse1.GetComponent("Horse").active = false;
			mybug1.GetComponent("Horse").active = true;
			hrchr1.GetComponent("Horse").active = false;
			drago1.GetComponent("Horse").active = false;
			int h;
			Component[] H = tiger1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( h = 0 ; h < H.Length ; h++ ) ( H[h] as SkinnedMeshRenderer ).active = false;
			
			int i;
			Component[] I = horse1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( i = 0 ; i < I.Length ; i++ ) ( I[i] as SkinnedMeshRenderer ).active = false;
			
			int j;
			Component[] J = horse1Man.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( j = 0 ; j < J.Length ; j++ ) ( J[j] as SkinnedMeshRenderer ).active = false;
			
			int k;
			Component[] K = mybug1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( k = 0 ; k < K.Length ; k++ ) ( K[k] as SkinnedMeshRenderer ).active = true;
			
			int l;
			Component[] L = jiangshi.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( l = 0 ; l < L.Length ; l++ ) ( L[l] as SkinnedMeshRenderer ).active = false;
			
			int m;
			Component[] M = hrchr1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( m = 0 ; m < M.Length ; m++ ) ( M[m] as SkinnedMeshRenderer ).active = false;
			
			int n;
			Component[] N = drago1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( n = 0 ; n < N.Length ; n++ ) ( N[n] as SkinnedMeshRenderer ).active = false;
			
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
			int P;
			Component[] p = tiger1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( P = 0 ; P < p.Length ; P++ ) ( p[P] as SkinnedMeshRenderer ).active = false;
			
			int q;
			Component[] Q = horse1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( q = 0 ; q < Q.Length ; q++ ) ( Q[q] as SkinnedMeshRenderer ).active = false;
			
			int r;
			Component[] R = horse1Man.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( r = 0 ; r < R.Length ; r++ ) ( R[r] as SkinnedMeshRenderer ).active = false;
			
			int s;
			Component[] S = mybug1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( s = 0 ; s < S.Length ; s++ ) ( S[s] as SkinnedMeshRenderer ).active = false;
			
			int t;
			Component[] T = jiangshi.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( t = 0 ; t < T.Length ; t++ ) ( T[t] as SkinnedMeshRenderer ).active = false;
			
			int u;
			Component[] U = hrchr1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( u = 0 ; u < U.Length ; u++ ) ( U[u] as SkinnedMeshRenderer ).active = true;
			
			int v;
			Component[] V = drago1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( v = 0 ; v < V.Length ; v++ ) ( V[v] as SkinnedMeshRenderer ).active = false;
			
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
			int W;
			Component[] w = tiger1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( W = 0 ; W < w.Length ; W++ ) ( w[W] as SkinnedMeshRenderer ).active = false;
			
			int x;
			Component[] X = horse1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( x = 0 ; x < X.Length ; x++ ) ( X[x] as SkinnedMeshRenderer ).active = false;
			
			int y;
			Component[] Y = horse1Man.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( y = 0 ; y < Y.Length ; y++ ) ( Y[y] as SkinnedMeshRenderer ).active = false;
			
			int z;
			Component[] Z = mybug1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( z = 0 ; z < Z.Length ; z++ ) ( Z[z] as SkinnedMeshRenderer ).active = false;
			
			int aa;
			Component[] AA = jiangshi.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( aa = 0 ; aa < AA.Length ; aa++ ) ( AA[aa] as SkinnedMeshRenderer ).active = false;
			
			int ab;
			Component[] AB = hrchr1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( ab = 0 ; ab < AB.Length ; ab++ ) ( AB[ab] as SkinnedMeshRenderer ).active = false;
			
			int ac;
			Component[] AC = drago1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( ac = 0 ; ac < AC.Length ; ac++ ) ( AC[ac] as SkinnedMeshRenderer ).active = true;
			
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
			int Ad;
			Component[] ad = tiger1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( Ad = 0 ; Ad < ad.Length ; Ad++ ) ( ad[Ad] as SkinnedMeshRenderer ).active = false;
			
			int ae;
			Component[] AE = horse1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( ae = 0 ; ae < AE.Length ; ae++ ) ( AE[ae] as SkinnedMeshRenderer ).active = true;
			
			int af;
			Component[] AF = horse1Man.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( af = 0 ; af < AF.Length ; af++ ) ( AF[af] as SkinnedMeshRenderer ).active = true;
			
			int ag;
			Component[] AG = mybug1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( ag = 0 ; ag < AG.Length ; ag++ ) ( AG[ag] as SkinnedMeshRenderer ).active = false;
			
			int ah;
			Component[] AH = jiangshi.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( ah = 0 ; ah < AH.Length ; ah++ ) ( AH[ah] as SkinnedMeshRenderer ).active = true;
			
			int ai;
			Component[] AI = hrchr1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( ai = 0 ; ai < AI.Length ; ai++ ) ( AI[ai] as SkinnedMeshRenderer ).active = false;
			
			int aj;
			Component[] AJ = drago1.GetComponentsInChildren( typeof(SkinnedMeshRenderer) );
			for( aj = 0 ; aj < AJ.Length ; aj++ ) ( AJ[aj] as SkinnedMeshRenderer ).active = false;
			
			hHorse[0] = horse1;

			pos = horse1.position;
			pos.y = 5.4f;
			horse1.position = pos;
			// Here only x and z are shifted; y is kept. The other mounts' renderers are already
			// hidden above.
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
		// Texture and rider choice for ids 0 to 3. Outside the gamble state, id 3 swaps the
		// horse1Man rider for jiangshi and uses texture 6; the gamble state uses texture 0 for id
		// 3.
		if (hInited == false) {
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
		
			ParticleEmitter particleEmitter1 = hHorse[0].GetComponentInChildren(typeof(ParticleEmitter)) as ParticleEmitter;
			particleEmitter1.emit = false;

			runTimes = 0;
		
			
			// stage is 1-based; stage 0 or a stage past the end of hStageM throws an index
			// exception here.
			RaceM = hStageM[stage-1];
			
			
			pos = this.transform.position;
			// The camera rig starts 3 units ahead of the player's mount on z.
			pos.z = hHorse[0].position.z + 3;
			this.transform.position = pos;
			
			
			arrowoffset.z = 5.6f;
			arrowoffset.x = -2;
			
			initBoxPos();
			
			hEnds = 0;
			
			hMySort = 0;
			
			readyTimes = 0;

			setAllHorseRewind();
			setAllHorsePlay(false);
			
			// Arrays are rebuilt with H_MAX entries; index 0 is the player and 1..H_MAX-1 are
			// rivals.
			hSpeed =new float[H_MAX];
			hSpeedAdd =new float[H_MAX];
		
			hPower =new float[H_MAX];
		
		
			hRecovery=new float[H_MAX];
		
			hStamina=new float[H_MAX];

			hTimes=new int[H_MAX];
			
			hLuck=new int[H_MAX];
			
			hSort=new int[H_MAX];
			hRunning=new int[H_MAX];
			
			// Every per-race array has been reallocated and the positions reset before this check,
			// so a false return still leaves the race reset but uncharged, and hInited stays false
			// so the next call repeats the whole setup.
			if(checkFoodAndMoney(hStage) !=1)
			{
				return false;
			}			
			
			//馬券を購入するとお金が減る
			myMoney-=hStageD[hStage-1];
			// Food cost grows with the mount id: stage food plus nowHorseId, so mount 7 on a stage
			// costing 10 food takes 17.
			myFood-=hStageF[hStage-1]+MainScene.nowHorseId;
			// Both values are saved right after charging, so the charge persists even if the race
			// is abandoned.
			PlayerPrefs.SetInt("myMoney",myMoney);
			PlayerPrefs.SetInt("myFood",myFood);
			hSpeed[0] = mySpeed[MainScene.nowHorseId]; 
			hPower[0] = H_POWER_MAX;
			hRecovery[0] = myRecovery[MainScene.nowHorseId];
			hStamina[0] = myStamina[MainScene.nowHorseId];
			
			hMySpeedPower = mySpeedPower[MainScene.nowHorseId];
			
			hTimes[0] = 0;
			
			// skillR is always 0 in this method, so the player starts with no luck bonus.
			hLuck[0] = skillR;
			
			hSort[0] = 0;
			hRunning[0] = 1;

			if(starslevel == 1)
			{
				if(stage < 24)
				{
					// Within this branch the easier difficulty makes rivals four stages weaker;
					// stage 10 builds rivals as stage 6. The parameter itself is overwritten here,
					// so any later use of stage sees the shifted value.
					stage = stage -4;
					for(int i = 1;i<H_MAX;i++)
					{
						// The bonus is negative for early stages, where (stage-3) is below zero,
						// and the check below clamps it to 0; a NaN also fails the >= test and
						// becomes 0.
						float bs = 0.1f * ((stage - 3)/30f) * Random.Range(0.5f,1.2f);
						if(!(bs >= 0))bs = 0;
						// Worked example for stage 31: 30/105 ≈ 0.286 is added to H_SPEED_BASE,
						// plus a random bonus of 0.1 × (28/30) × 0.5..1.2 ≈ 0.047..0.112.
						hSpeed[i] = H_SPEED_BASE + ((stage-1)/105f) + bs;
						hSpeedAdd[i] = 0;
						hPower[i] = H_POWER_MAX;
						// Recovery rises and stamina drains less with stage; at stage 101 stamina
						// is 0.0012 - 0.001 = 0.0002, and beyond about 121 it goes negative.
						hRecovery[i] = 0.01f + (stage-1)/5000f;
						hStamina[i] = 0.0012f - (stage-1)/100000f;
						// The cast truncates a value in 0..0.05, so rival luck is always 0 here.
						hLuck[i] = (int)Random.Range(0f,0.05f);
						hTimes[i] = 0;
						hSort[i] = 0;
						hRunning[i] = 1;
					}
				}
				else
				{
					// From stage 24 on, the easier difficulty freezes the base formulas at stage
					// 22 and adds only 0.002 speed per stage above it; stage 30 gives 8 × 0.002 =
					// 0.016 extra.
					int cc = 17 + 5;
					
					for(int i2=1;i2<H_MAX;i2++)
					{
						float bs2 = 0.1f * ((cc - 3)/30f) * Random.Range(0.5f,1.2f);
						if(!(bs2 >= 0))bs2 = 0;
						hSpeed[i2] = H_SPEED_BASE + ((cc-1)/105f) + bs2 + (stage-cc) * 0.002f;
						hSpeedAdd[i2] = 0;
						hPower[i2] = H_POWER_MAX;
						hRecovery[i2] = 0.01f + (cc-1)/5000f;
						hStamina[i2] = 0.0012f - (cc-1)/100000f;
						hLuck[i2] = (int)Random.Range(0f,0.05f);
						hTimes[i2] = 0;
						hSort[i2] = 0;
						hRunning[i2] = 1;
					}
				} 
			}
			else if(starslevel == 0)
			{
				// The normal difficulty uses the stage directly with no offset. Any other
				// starslevel value leaves every rival stat at zero.
				for(int i3=1;i3<H_MAX;i3++)
				{
					float bs3 = 0.1f * ((stage - 3)/30f) * Random.Range(0.5f,1.2f);
					if(!(bs3 >= 0))bs3 = 0;
					hSpeed[i3] = H_SPEED_BASE + ((stage-1)/105f) + bs3;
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
			
		
			// getz() is read only after every mount has been moved, so the target reflects the
			// final layout.
			target_startz = (int)getz();
			
			int sp_temZ = RaceM;
			//ゴール位置
			pos = finishLine.position;
			// The finish line sits at the stage distance RaceM taken as an absolute z.
			pos.z =  sp_temZ;
			finishLine.position = pos;
			
			pos = strBox.position;
			// Pickups and the trap are parked at z = -100, behind the start, until something
			// places them during the race.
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
			// Set last, so a failed fund check leaves the whole setup to run again on the next
			// call.
			hInited = true;
			gOver = false;
			return true;			
		} 
		return false;
	}
}
