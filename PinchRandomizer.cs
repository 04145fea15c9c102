/*
 * Adds a random offset between minus and plus m_PinchRandom to the attached AudioSource's pitch
 * once at start.
 */
using UnityEngine;

public class PinchRandomizer : MonoBehaviour {

	public float m_PinchRandom;
	private AudioSource m_Source;
	
	void Start () {
        m_Source = GetComponent<AudioSource>();
		m_Source.pitch += Random.Range(-m_PinchRandom,m_PinchRandom);
	}
}
