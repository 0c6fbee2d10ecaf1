using UnityEngine;

public class MainSHorse : MonoBehaviour
{

	public void Update()
	{
		int gs = Game.curState;
		if (gs == Game.STATE_GAMBLE || gs == Game.STATE_GAMBLE_RACE) {
			return;
		} else if (gs == Game.STATE_RACE) {
			int id;
			// Reads the sixth character of the object's name as a digit from 1 to 9; shorter or
			// non-numeric names throw.
			id = int.Parse(this.transform.name.Substring(5, 1)) - 1;
			if (id == 0) {
				float zz = this.transform.position.z + 0.16f * ScreenDrawer.speed;
				Vector3 poi = this.transform.position;
				poi.z = zz;
				this.transform.position = poi;
			}
			if (id == 1) {
				float zz2 = this.transform.position.z + 0.18f * ScreenDrawer.speed;
				Vector3 poi = this.transform.position;
				poi.z = zz2;
				this.transform.position = poi;
			}
			if (id == 2) {
				float zz = this.transform.position.z + 0.20f * ScreenDrawer.speed;
				Vector3 poi = this.transform.position;
				poi.z = zz;
				this.transform.position = poi;
			}
			// Beyond z 38 the horse loops back to z 10, so the race preview repeats forever.
			if (this.transform.position.z > 38.0f) {
				float aa = 10.0f;
				Vector3 poi = this.transform.position;
				poi.z = aa;
				this.transform.position = poi;
			}
		}
	}
}
