using System;
namespace UnityEngine.Purchasing.Security { public class AppleTangle
{
	/// <summary>
	/// The decoded array lives for the whole run of the program, and every call to Data reuses it.
	/// </summary>
	private static byte[] data = System.Convert.FromBase64String("GE4gkhEBFhNFDTAUkhEYIJIRFCBJtxUZbAdQRgEOZMOnmzMrV7PFfyCSFKsgkhOzsBMSERISERIgHRYZWchmjyMEdbFnhNk9EhMREBGzkhFpMHFjY2V9dWMwcXNzdWBkcX5zdRYTRQ0eFAYUBDvAeVeEZhnu5HudruRji/7CdB/baV8kyLIu6Wjve9ibCZnO6Vt85Re7MiAS+Agu6EAZw3x1MFl+cz4hNiA0FhNFFBsDDVFgFRATkhEfECCSERoSkhEREPSBuRkPgcsOV0D7Ff1OaZQ9+yayR1xF/GB8dTBTdWJkeXZ5c3FkeX9+MFFlaiCSEWYgHhYTRQ0fERHvFBQTEhHZCWLlTR7Fb0+L4jUTqkWfXU0d4TB/djBkeHUwZHh1fjBxYGB8eXNxLTZ3MJojeucdkt/O+7M/6UN6S3QlIiEkICMmSgcdIyUgIiApIiEkIBg7FhEVFRcSEQYOeGRkYGMqPz9nd58YpDDn27w8MH9gpi8RIJynU9808vvBp2DPH1XxN9rhfWj996UHB3QlMwVbBUkNo4Tn5oyO30Cq0UhAPlC251ddbxhOIA8WE0UNMxQIIAZvUbiI6cHadow0ewHAs6v0CzrTD9BzI2fnKhc8RvvKHzEeyqpjCV+lFiAfFhNFDQMREe8UFSATERHvIA0X/G0pk5tDMMMo1KGvil8ae+877LjMbjIl2jXFyR/Ge8SyNDMB57G8MHF+dDBzdWJkeXZ5c3FkeX9+MGDJJm/Rl0XJt4mpIlLryMVhjm6xQlVuD1x7QIZRmdRkchsAk1GXI5qRYnFzZHlzdTBjZHFkdX11fmRjPiB+dDBzf350eWR5f35jMH92MGVjdSMmSiByIRsgGRYTRRQWAxJFQyEDZHl2eXNxZHUwcmkwcX5pMGBxYmQ6lliW5x0RERUVECByIRsgGRYTRZ9jkXDWC0sZP4Ki6FRY4HAojgXlNiA0FhNFFBsDDVFgYHx1MFN1YmShIEj8ShQinHijnw3OdWPvd051rLuzYYJXQ0XRvz9Ro+jr82Dd9rNcpSq95B8eEIIboTEGPmTFLB3LcgZCdXx5cX5zdTB/fjBkeHljMHN1YpIREBYZOpZYludzdBURIJHiIDoWHRYZOpZYlucdEREVFRATkhEREEwPlZOVC4ktVyfiuYtQnjzEoYACyB+NLeM7WTgK2O7epakeyU4MxtsteXZ5c3FkeX9+MFFlZHh/YnlkaSFyfHUwY2RxfnRxYnQwZHVifWMwcSABFhNFFBoDGlFgYHx1MFl+cz4hJolcPWin/ZyLzONni+JmwmcgX9E/IJHTFhg7FhEVFRcSEiCRpgqRo4WOahy0V5tLxAYnI9vUH13eBHnBpwutg1I0AjrXHw2mXYxOc9hbkAeQBDvAeVeEZhnu5HudPlC251ddbzwwc3ViZHl2eXNxZHUwYH98eXNpFBYDEkVDIQMgARYTRRQaAxpRYGAwU1EgkhEyIB0WGTqWWJbnHREREWB8dTBCf39kMFNRIA4HHSAmICQiZ2c+cWBgfHU+c399P3FgYHx1c3FkeH9ieWRpIQYgBBYTRRQTAx1RYAYgBBYTRRQTAx1RYGB8dTBCf39kQLqaxcr07MAZFyegZWUx");
	private static int[] order = new int[] { 33,52,33,27,40,30,50,16,27,14,15,40,28,19,41,56,16,35,21,53,20,31,35,57,29,51,54,45,58,51,46,43,45,39,52,55,56,54,51,57,51,52,47,49,55,51,47,52,48,54,54,59,59,55,57,55,57,57,59,59,60 };
	private static int key = 16;
        
	public static byte[] Data() {
		return Obfuscator.DeObfuscate(data, order, key);
	}
}}
