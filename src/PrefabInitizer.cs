/*
 * Holds inspector-assigned bomb and arrow prefabs, element positions and a public position
 * dictionary; Start and Update do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrefabInitizer : MonoBehaviour
{
	GameObject[] prefabArray = new GameObject[15];
	
	public int NoofBomb;
	
	public Transform[] ElementPositions;
	
	public Dictionary<int, bool> EnemyTexturePositionDictionary = new Dictionary<int, bool>();
	
	public GameObject Bomb, Arrow;
	
	int PositionIndex;
	
	
	void Start () 
	{
	}
	
	void Update ()
	{	
	}
}
