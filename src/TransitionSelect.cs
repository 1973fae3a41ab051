/*
 * On Start, sets the LevelManager's scene manager to use a transition prefab whose resource path
 * comes from the selected enum.
 */
using UnityEngine;

public class TransitionSelect : MonoBehaviour {
	public enum TranstionNameType{
		Plain = 0,
		Fade = 1,
		Blinds = 2,
		Newspaper = 3,
		Cartoon = 4,
		Ninja = 5,
		Cinema = 6,
		Pixelate = 7,
		Tetris = 8,
		Tiles = 9
		
	}
	
	/// <summary>
	/// Each member shares its number with the matching TranstionNameType member, but only this
	/// enum's member name is used to build the prefab path.
	/// </summary>
	public enum TranstionType{
		SMPlainTransition = (int)TranstionNameType.Plain,
		SMFadeTransition = (int)TranstionNameType.Fade,
		SMBlindsTransition = (int)TranstionNameType.Blinds,
		SMNewspaperTransition = (int)TranstionNameType.Newspaper,
		SMCartoonTransition = (int)TranstionNameType.Cartoon,
		SMNinjaTransition = (int)TranstionNameType.Ninja,
		SMCinemaTransition = (int)TranstionNameType.Cinema,
		SMPixelateTransition = (int)TranstionNameType.Pixelate,
		SMTetrisTransition = (int)TranstionNameType.Tetris,
		SMTilesTransition = (int)TranstionNameType.Tiles
	}
	
	public TranstionNameType transtionName = TranstionNameType.Plain;
	public TranstionType transtionType = TranstionType.SMPlainTransition;
	
	// Use this for initialization
	void Start () {
		// SMFadeTransition, for example, gives "Transitions/SMFadeTransition". This line needs
		// LevelManager.Instance to already exist with its scene manager created in Awake.
		LevelManager.Instance.SceneManager.TransitionPrefab = "Transitions/" + transtionType.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
