/*
 * Scrolls the renderer's material texture by elapsed time times each speed, e.g. at 10 seconds
 * offset (1, -1).
 */
using UnityEngine;

public class FFWaterFlow : MonoBehaviour {
	public float m_SpeedU = 0.1f;
	public float m_SpeedV = -0.1f;
	
	void Update () {
	
        float offsetU = Time.time * m_SpeedU;
        float offsetV = Time.time * m_SpeedV;

        if (GetComponent<Renderer>()) {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetU, offsetV);
        }
	}
}
