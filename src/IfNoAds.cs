using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Placeholder component; its Start and Update are empty, so it has no effect.
/// </summary>
public class IfNoAds : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}}
