/*
 * Base class with empty virtual hooks. gameInterface, rewardAction and payAction are static and
 * shared by all instances, and SetInterface only replaces the static reference.
 */
using System;
using UnityEngine;

public class GameInterface
{
	public static GameInterface gameInterface;

	public static Action rewardAction;

	public static Action payAction;
	
	public void SetInterface (GameInterface instance)
	{
		gameInterface = instance;
	}
	
	public virtual void Reward (string rewardItem)
	{
	}
	
	public virtual void Pay (string pId)
	{
	}
	
	public virtual void Payed (string pId)
	{
	}
	
	public virtual void Owed (string owedItem)
	{
	}

	public static int fr = -1;
}
