using System;
namespace UnityEngine.Purchasing.Security { public class GooglePlayTangle
{
	/// <summary>
	/// Same layout as AppleTangle: Base64 decoded once at type initialization.
	/// </summary>
	private static byte[] data = System.Convert.FromBase64String("56zrJBv7uiXUppef+GipcSM/Wz/w66E0b8MedkNkhsGTT8JaokMAosBQR4lJxnAGacjkM4Mmz40z5JVDAR4JXIDzqZYA4Eid9SD4V5pycCeN+XHvEb/qAAcVb+COJrmiDnw73rY1OzQEtjU+NrY1NTSkcw12V/9sVxBoOBfAeGOfaG9LCXahBz1FLwQEtjUWBDkyPR6yfLLDOTU1NTE0N9HAHouMPaNOF841iI2/5l7Rb2mWwA0BnE/ONj2UoaNh9er7VpZBcm7FKqIs7PuR/8F/QsW18M92wNqF6Ndfp6VKsrrBpaH6ggzEJfjA+ufhxd0rhX4JKnQzFoWpzbwyZxZnj3nmki+1GAkET6tSEAg3UaCH4xkjWsCQmiPgvac01TY3NTQ1");
	/// <summary>
	/// Order and key must match this data; they are not interchangeable with AppleTangle's values.
	/// </summary>
	private static int[] order = new int[] { 10,2,3,13,9,13,9,10,13,12,11,12,12,13,14 };
	private static int key = 52;
        
	public static byte[] Data() {
		return Obfuscator.DeObfuscate(data, order, key);
	}
}}
