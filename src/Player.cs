/*
 * Plain data holder for one player's names, id, profile picture, score and a string-to-string data
 * map.
 */
using UnityEngine;
using System.Collections.Generic;


public class Player {

	public string FirstName,Name;
	public string FacebookId;
	public Texture ProfilePic;
	public int Score;
	public Dictionary<string, string> Data;

	public void setProfilePic(Texture pic) {
		ProfilePic = pic;
	}
}
