// Stand-in for the animal-controller package (LanlerelAnimations): the dog's controller, holding the states
// that the game reads and sets. It moves and animates nothing; the start moves the dog.
using System.Collections.Generic;
using UnityEngine;

namespace LanlerelAnimations
{
	public interface iLanlerelInputs
	{
		bool Death { get; set; }
	}

	public class Animal : MonoBehaviour, iLanlerelInputs
	{
		public static List<Animal> Animals = new List<Animal> ();
		public bool IsAttacking;
		public bool Action;
		public bool Death { get; set; }

		void OnEnable () { Animals.Add (this); }
		void OnDisable () { Animals.Remove (this); }
	}
}
