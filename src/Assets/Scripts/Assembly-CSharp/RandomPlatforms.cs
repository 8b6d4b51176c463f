/*
 * At scene start, fills a level by cloning the objects named platform and Enemy at random x
 * positions on one of five fixed heights.
 */
using System;
using UnityEngine;

public class RandomPlatforms : MonoBehaviour
{
	private void Start()
	{
		this.platform = GameObject.Find("platform");
		// The integer max is exclusive, giving 30–199 platforms and 10–29 enemies.
		this.numPlatforms = UnityEngine.Random.Range(30, 200);
		this.enemy = GameObject.Find("Enemy");
		this.numEnemies = UnityEngine.Random.Range(10, 30);
		for (int i = 0; i < this.numPlatforms; i++)
		{
			// A range of 0 to 5 picks indices 0–4, covering all five heights.
			this.ranIndex = UnityEngine.Random.Range(0, 5);
			// Platforms spawn with x from −20 to 123 at z = 10. Enemies use x from −10 to 123 with
			// z = 0 from the Vector2.
			UnityEngine.Object.Instantiate(this.platform, new Vector3(UnityEngine.Random.Range(-20, 124), (float)this.heights[this.ranIndex], 10f), Quaternion.identity);
		}
		for (int j = 0; j < this.numEnemies; j++)
		{
			this.ranIndex = UnityEngine.Random.Range(0, 5);
			UnityEngine.Object.Instantiate(this.enemy, new Vector2(UnityEngine.Random.Range(-10, 124), (float)this.heights[this.ranIndex]), Quaternion.identity);
		}
	}

	/// <summary>
	/// The five y levels that platforms and enemies are placed on.
	/// </summary>
	private double[] heights = new double[]
	{
		-1.39,
		0.9,
		3.11,
		5.32,
		7.57
	};

	private GameObject platform;

	private GameObject enemy;

	private int numPlatforms;

	private int ranIndex;

	private int numEnemies;
}
