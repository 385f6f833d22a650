/*
 * Shared integer constants, all multiples of 4096 (BASE_SECTOR) except LOGGER_END_ADDRESS, so each
 * of those starts on a 4096 boundary.
 */
namespace BelnoFen
{
	public class Defines
	{
		public const int PASSWORD_SECTOR = 3411968;
		public const int BASE_SECTOR = 4096;
		public const int SMS_BASE_ADDRESS	= 3145728;
		public const int INSTALATION_NAME = 3493888;
		/// <summary>
		/// The admin and four user entries are consecutive, each 4096 above the one before, as in
		/// ADMIN 3416064 and USER1 3420160.
		/// </summary>
		public const int ADMIN_NUMBER = 3416064;
		public const int USER1_NUMBER = 3420160;
		public const int USER2_NUMBER = 3424256;
		public const int USER3_NUMBER = 3428352;
		public const int USER4_NUMBER = 3432448;
		public const int ADV_COMMAND = 3518464;
		public const int PRINT = 3502080;
		public const int SILENCE = 3506176;
		public const int SERVER_DTMF = 3371008;
		public const int SERVER_SMS = 3375104;
		
		public const int CONTACT_ID_CODES = 3485696;
		
		public const int LOGGER_START_ADDRESS = 3538944;
		
		/// <summary>
		/// Equals 4194304 minus one, unlike the 4096-aligned LOGGER_START_ADDRESS.
		/// </summary>
		public const int LOGGER_END_ADDRESS = 4194303;

		public const int LOGGER_ADDRESS_LAST = 3350528;

		public const int SERVER_GPRS1 = 3444736;
		public const int SERVER_GPRS2 = 3473408;
		public const int SERVER_GPRS3 = 3452928;
		public const int APN =			3477504;
	}
}
