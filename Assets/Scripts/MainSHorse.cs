/*
 * During STATE_RACE, moves the horse along z each frame at a rate picked from its name, scaled by
 * ScreenDrawer.speed, and sends it back to z 10 once past 38; other states leave it still.
 */
using UnityEngine;

public class MainSHorse : MonoBehaviour
{

	public void Update()
	{
		int state = Game.curState;
		if (state == Game.STATE_GAMBLE || state == Game.STATE_GAMBLE_RACE) {
			return;
		} else if (state == Game.STATE_RACE) {
			int id;
			// The sixth character of the name minus 1 is the id, so a 2 there gives id 1 and step
			// 0.18.
			id = int.Parse(this.transform.name.Substring(5, 1)) - 1;
			if (id == 0) {
				float z = this.transform.position.z + 0.16f * ScreenDrawer.speed;
				Vector3 position = this.transform.position;
				position.z = z;
				this.transform.position = position;
			}
			if (id == 1) {
				float z = this.transform.position.z + 0.18f * ScreenDrawer.speed;
				Vector3 position = this.transform.position;
				position.z = z;
				this.transform.position = position;
			}
			if (id == 2) {
				float z = this.transform.position.z + 0.20f * ScreenDrawer.speed;
				Vector3 position = this.transform.position;
				position.z = z;
				this.transform.position = position;
			}
			if (this.transform.position.z > 38.0f) {
				float loopStartZ = 10.0f;
				Vector3 position = this.transform.position;
				position.z = loopStartZ;
				this.transform.position = position;
			}
		}
	}
}
