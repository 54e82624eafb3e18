using System;

namespace MTCryptDataType
{
	/// <summary>
	/// A float kept protected in memory (the race times): the value is stored XORed with a key, beside a
	/// plain check copy. A read that finds the two no longer agreeing, because the memory was changed from
	/// outside, calls the error handler. SetCryptKey stores the value again under a new key.
	/// </summary>
	public class MTFloat
	{
		/// <summary>
		/// Called with a message when a read finds the value corrupted. Returning true marks it handled,
		/// so the check copy is set back to the protected value and the corruption is reported once.
		/// </summary>
		public delegate bool CryptErrorHandler(string errorMessage);

		private uint cryptKey;
		private uint cryptValue;
		private float checkValue;
		private CryptErrorHandler errorHandler;

		public MTFloat(float value)
		{
			_Value = value;
		}

		public float _Value
		{
			get { return Decrypt(); }
			set
			{
				cryptValue = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0) ^ cryptKey;
				checkValue = value;
			}
		}

		/// <summary>
		/// The value as a plain float for arithmetic; it is checked as _Value is.
		/// </summary>
		public float _PlainValue
		{
			get { return Decrypt(); }
		}

		public void SetCryptKey(uint key)
		{
			float value = Decrypt();
			cryptKey = key;
			_Value = value;
		}

		public void SetCryptErrorHandler(CryptErrorHandler handler)
		{
			errorHandler = handler;
		}

		private float Decrypt()
		{
			float value = BitConverter.ToSingle(BitConverter.GetBytes(cryptValue ^ cryptKey), 0);
			if (BitConverter.ToUInt32(BitConverter.GetBytes(checkValue), 0) != (cryptValue ^ cryptKey))
			{
				if (errorHandler != null && errorHandler("MTFloat: memory corruption detected"))
				{
					checkValue = value;
				}
			}
			return value;
		}
	}
}
