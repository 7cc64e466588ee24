using UnityEngine;
using System;


	/// <summary>
	/// Holds the single font asset handed out to UI code; the most recently awakened instance wins.
	/// </summary>
	public class UIFontSelect : MonoBehaviour
	{
		private static UIFontSelect _instance;

		public UnityEngine.Object Font1;

		void Awake()
		{
			// Instance stays null until some object with this component has awoken.
			_instance = this;
		}

		public static UIFontSelect Instance
		{
			get{return _instance;}
		}

		/// <summary>
		/// Use this for initialization
		/// </summary>
		void Start () {
	
		}


		/// <summary>
		/// get the porper font
		/// </summary>
		/// <returns>the Object of font</returns>
		public UnityEngine.Object GetFont(){
			return this.Font1;
		}

		void LoadData ()
		{
		}
	}
