/*
 * Serializable model of one level that DataPersistenceManager saves and loads as JSON. It holds
 * four dictionaries of element records, plus the description text and the project's password hash
 * and salt. Nested classes describe each element kind, and their type fields tell
 * OnLoadInstantiator which prefab to instantiate.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public  class LevelData
{
	//static vars
	public static int BlocksCount = 0;
	public static int BlocksAdded = 0;

	public string _descriptionText;

	public string _passwordHash;
	public byte[] _passwordSalt;

	public enum type 
	{
		switcher,
		block,
		bus,
		connection,
		nonLogical
	}

	public enum nonLogicalSpriteSelector
	{
		TT,
		TN,
		Ground,
		OPN,
		CZ,
		SC,
		Arrow,
		Transformer_Triangle,
		Transformer_Star,
		Transformer_Empty,
		toBeContiniued,
	}

	//common
	
	public class Vector3Custom
	{
		/// <summary>
		/// Plain float fields are used for LogicalElement and CommonElement positions, while
		/// Connection and Bus store Unity Vector3 values directly.
		/// </summary>
		public float x;
		public float y;
		public float z;

		
	}

	public class LogicalElement
	{
		public type type;
		public string identifier;
		public string name;
		public Vector3Custom position;
		public Vector3Custom namePosition;
		public Quaternion spriteRotation;
		public int[] positionsInArray;

	}

	public class CommonElement
	{
		/// <summary>
		/// Each record's type is preset to its kind, and OnLoadInstantiator uses that value as the
		/// prefab key.
		/// </summary>
		public type type = type.nonLogical;
		public nonLogicalSpriteSelector spriteSelector;
		public string identifier;
		public string name;
		public Vector3Custom position;
		public Vector3Custom namePosition;
		public Quaternion spriteRotation;

	}

	public class Connection
	{
		public string identifier;
		public type type = type.connection;
		public Vector3[] dotPositions = new Vector3[3];
	}

	public class Bus
	{

		public Vector3 position;
		public string identifier;
		public type type = type.bus;
		public Vector3[] dotPositions = new Vector3[2];
		public Vector3[] lineRendererDotPositions = new Vector3[2];
	}

	public class Protection
	{


	}

	public Dictionary<string, LogicalElement> LogicalElements = new Dictionary<string, LogicalElement>();
	public Dictionary<string,CommonElement> CommonElements = new Dictionary<string,CommonElement>();

	public Dictionary<string, Connection> Connections = new Dictionary<string, Connection>();

	public Dictionary<string, Bus> Buses = new Dictionary<string, Bus>();

	/// <summary>
	/// Json.NET also runs this parameterless constructor when deserializing, so loading a file
	/// zeroes the static counters too, since static fields are not part of the JSON.
	/// </summary>
	public LevelData()
	{
		BlocksCount = 0;
		BlocksAdded = 0;
		LogicalElements.Clear();
		CommonElements.Clear();
		Connections.Clear();
		Buses.Clear();
	}

	/// <summary>
	/// Empties all four element dictionaries but leaves the description, password fields and static
	/// counters untouched.
	/// </summary>
	public void ClearData()
	{
		LogicalElements.Clear();
		CommonElements.Clear();
		Connections.Clear();
		Buses.Clear();
	}

}
