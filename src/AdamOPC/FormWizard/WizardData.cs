/*
 * Holds the settings a device-setup wizard collects: device family, module type, device name,
 * address, timeouts, network endpoint and per-slot tables. Changing a 4000, 5000, 6000 or APAX
 * module type replaces m_strDvzName with a name built by UtInfo from the new type, unless
 * m_bIsModifiedDvzName is set. The 4000 and 6000 setters also reallocate the shared m_IdxConv4k
 * array to the new module's channel count. Static helpers return APAX channel counts by kind, and
 * 0 for any type they don't list.
 */
using Advantech.Adam;

namespace AdamOPC.FormWizard
{
	public class WizardData
	{
		/// <summary>
		/// When true, module-type setters leave m_strDvzName alone, so it must be set before a
		/// typed name can survive a later type change.
		/// </summary>
		public bool m_bIsModifiedDvzName = false;

		private AdamType m_adamDeviceType = 0;
		private Adam4000Type m_adam4000ModuleType = 0;
		private Adam5000Type m_adam5000ModuleType = 0;
		private Adam6000Type m_adam6000ModuleType = 0;
		private Apax5000Type m_apax5000ModuleType = 0;		
		/// <summary>
		/// The getter hands out this same array, so callers fill the eight entries in place.
		/// </summary>
		private Adam5000Type[] m_adam5000ModuleTypes = new Adam5000Type[8];
		private Apax5000Type[] m_apax5000ModuleTypes = new Apax5000Type[32];

		public string m_strDvzName = "NewDevice";
		public int m_iAddr = 1;

		public int m_iTimeout_Read = 1000;
		public int m_iTimeout_Write = 1000;
		public int m_iTimeout_Suspend = 3;
		public int m_iTimeout_Period = 60000;
		public int m_iTimeout_Delay = 0;

		public string m_strIP = "10.0.0.1";
		public int m_iTCPPort = 502;

		/// <summary>
		/// Stays null until a 4000 or 6000 module type changes. Both setters write it, so whichever
		/// ran last decides its length, and each reallocation discards earlier contents.
		/// </summary>
		public int[] m_IdxConv4k = null;
		public bool m_bCheckSum = false;

		public string[] m_Slot_Names;
		public int[] m_Slot_Addrs4X;
		public int[] m_Slot_Addrs0X;
		public int[][] m_Slot_IdxConv;

		public WizardData()
		{
			// Every slot table has 32 entries, matching the APAX module array.
			m_Slot_Names = new string[32];
			m_Slot_Addrs4X = new int[32];
			m_Slot_Addrs0X = new int[32];
			m_Slot_IdxConv = new int[32][];
			// Each row is allocated here, so no m_Slot_IdxConv row is ever null.
			for(int i=0;i<32;i++)
			{
				m_Slot_IdxConv[i] = new int[32];
			}
		}

		public AdamType AdamDeviceType
		{
			get
			{
				return m_adamDeviceType;
			}
			set
			{
				m_adamDeviceType = value;				
			}
		}

		public Adam5000Type Adam5000ModuleType
		{
			get
			{
				return m_adam5000ModuleType;
			}
			set
			{
				// Assigning the same type again skips the rename, so an unchanged type never
				// overwrites the name.
				if(m_adam5000ModuleType!=value && !m_bIsModifiedDvzName)
				{
					m_strDvzName = UtInfo.GetStrModuleName_5k(value, "_");					
				}

				m_adam5000ModuleType = value;
			}
		}

		public Adam4000Type Adam4000ModuleType
		{
			get
			{
				return m_adam4000ModuleType;
			}
			set
			{
				if(m_adam4000ModuleType!=value)
				{
					if(!m_bIsModifiedDvzName)
					    m_strDvzName = UtInfo.GetStrModuleName_4k(value, "_");

					// Length comes from the channel-count class that fits the module: output-only,
					// counter, or inputs plus outputs for ADAM4016. Every other type uses its
					// analog input count.
					if(value==Adam4000Type.ADAM4024 || value==Adam4000Type.ADAM4021)
						m_IdxConv4k = new int[AnalogOutput.GetChannelTotal(value)];
					else if(value==Adam4000Type.ADAM4080 || value==Adam4000Type.ADAM14080)
						m_IdxConv4k = new int[Counter.GetChannelTotal(value)];
					else if(value==Adam4000Type.ADAM4016)
						m_IdxConv4k = new int[AnalogInput.GetChannelTotal(value)+AnalogOutput.GetChannelTotal(value)];
					else
						m_IdxConv4k = new int[AnalogInput.GetChannelTotal(value)];
				}

				m_adam4000ModuleType = value;
			}
		}

		public Adam6000Type Adam6000ModuleType
		{
			get
			{
				return m_adam6000ModuleType;
			}
			set
			{
				if(m_adam6000ModuleType!=value)
				{
					if(!m_bIsModifiedDvzName)
						m_strDvzName = UtInfo.GetStrModuleName_6k(value, "_");

					// ADAM6024 and ADAM6022 get input plus output counts, ADAM6051 counter
					// channels, ADAM6224 output channels, all others input channels.
					if(value==Adam6000Type.ADAM6024 || value==Adam6000Type.ADAM6022)
						m_IdxConv4k = new int[AnalogInput.GetChannelTotal(value)+AnalogOutput.GetChannelTotal(value)];
					else if(value==Adam6000Type.ADAM6051)
						m_IdxConv4k = new int[Counter.GetChannelTotal(value)];
					else if(value==Adam6000Type.ADAM6224)
						m_IdxConv4k = new int[AnalogOutput.GetChannelTotal(value)];
					else
						m_IdxConv4k = new int[AnalogInput.GetChannelTotal(value)];
				}

				m_adam6000ModuleType = value;
			}
		}

		public Apax5000Type Apax5000ModuleType
		{
			get
			{
				return m_apax5000ModuleType;
			}
			set
			{
				if(m_apax5000ModuleType!=value && !m_bIsModifiedDvzName)
				{
					m_strDvzName = UtInfo.GetStrModuleName_Apax5k(value, "_");				
				}

				m_apax5000ModuleType = value;
			}
		}

		/// <summary>
		/// Has no setter; replacing the array is impossible, only its entries change.
		/// </summary>
		public Adam5000Type[] Adam5000ModuleTypes
		{
			get
			{
				return m_adam5000ModuleTypes;
			}
		}

		public Apax5000Type[] Apax5000ModuleTypes
		{
			get
			{
				return m_apax5000ModuleTypes;
			}
		}

		public static int AnalogInput_GetChannelTotal( Apax5000Type aType )
		{
			int result = 0;

			// APAX5017H gives 12, APAX5013 gives 8, and any other type gives 0.
			if(aType==Apax5000Type.APAX5013)
				result = 8;
			else if(aType==Apax5000Type.APAX5017 || aType==Apax5000Type.APAX5017H ||
				    aType==Apax5000Type.APAX5018)
				result = 12;

			return result;
		}

		public static int AnalogOutput_GetChannelTotal( Apax5000Type aType )
		{
			int result = 0;

			if(aType==Apax5000Type.APAX5028)
				result = 8;

			return result;
		}

		public static int DigitalInput_GetChannelTotal( Apax5000Type aType )
		{
			int result = 0;

			// APAX5045 and APAX5080 also appear in DigitalOutput_GetChannelTotal, so their counts
			// add to both sides.
			if(aType==Apax5000Type.APAX5040)
				result = 24;
			else if(aType==Apax5000Type.APAX5045)
				result = 12;			
			else if(aType==Apax5000Type.APAX5080)
				result = 4;
		
			return result;
		}

		public static int DigitalOutput_GetChannelTotal( Apax5000Type aType )
		{
			int result = 0;

			if(aType==Apax5000Type.APAX5045)
				result = 12;
			else if(aType==Apax5000Type.APAX5046)
				result = 24;
			else if(aType==Apax5000Type.APAX5060)
				result = 12;
			else if(aType==Apax5000Type.APAX5080)
				result = 4;
				
			return result;
		}

		public static int Counter_GetChannelTotal( Apax5000Type aType )
		{
			int result = 0;
		
			// APAX5080 is the only type with counter channels here.
			if(aType==Apax5000Type.APAX5080)
				result = 8;

			return result;
		}
	}
}
