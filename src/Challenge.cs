/*
 * Holds one challenge: its identifiers, text, reward tier, type string, active flag and validation
 * delegate; ChallengeList builds these objects, toggles the active flag and reads them back
 * through the virtual getters.
 */
using UnityEngine;

[System.Serializable]
public class Challenge
{
	/// <summary>
	/// Unique across all tiers; ChallengeList assigns id*3 + reward, so id 2 at reward 1 gets
	/// fullId 7.
	/// </summary>
	public int 	fullId;
	public int	id;
	public string 	keyString;
	public string	description;
	public Sprite	icon;
	public int 	reward;
	public string	type;
	public bool	available;
	/// <summary>
	/// Takes no arguments and reads ChallengesValidations.difficulty, so the tier it checks is set
	/// there, not by this object.
	/// </summary>
	public System.Func<bool> validation;

	
	public Challenge( int fullId,
						int id,
						string keyString,
						string description,
						int reward,
						string type,
						bool available,
						System.Func<bool> validation){
		this.fullId 	= fullId;
		this.id			= id;
		this.keyString 	= keyString;
		this.description = description;
		this.reward		= reward;
		this.type		= type;
		this.available	= available;
		this.validation = validation;

	}
	
	
	//GETTERS
	public virtual int getFullId()					{return fullId;}
	public virtual int getId()							{return id;}
	public virtual bool isActive()						{return available;}
	public virtual void setActive(bool act)		{available = act;}
	public virtual string getType()						{return type;}
	public virtual int getReward()					{return reward;}
	public virtual string getKeyString()					{return keyString;}
	public virtual string getDescription()				{return description;}
	
	public virtual System.Func<bool> getValidation()				{return validation;}
}
