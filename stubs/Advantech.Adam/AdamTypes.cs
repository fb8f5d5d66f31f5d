// Stand-in for Advantech's ADAM library, which can't be had here: the device and module types the
// configurator names, and the channel counts of the ADAM-4000/5000/6000 modules from their data sheets.
namespace Advantech.Adam
{
    public enum AdamType
    {
        Adam4000 = 4000,
        Adam5000 = 5000,
        Adam6000 = 6000,
        Apax5000 = 25000
    }

    public enum Adam4000Type
    {
        ADAM4011 = 1, ADAM4011D, ADAM4012, ADAM4013, ADAM4015, ADAM4015T, ADAM4016, ADAM4017, ADAM4017P,
        ADAM4018, ADAM4018P, ADAM4018M, ADAM4019, ADAM4019P, ADAM4021, ADAM4024, ADAM4050, ADAM4051, ADAM4052,
        ADAM4053, ADAM4055, ADAM4056S, ADAM4056SO, ADAM4060, ADAM4068, ADAM4069, ADAM4080, ADAM4080D, ADAM4117,
        ADAM4118, ADAM4150, ADAM4168, ADAM14080
    }

    public enum Adam5000Type
    {
        NA = 0,
        P_5013, P_5017, P_5017H, P_5017P, P_5017UH, P_5018, P_5018P, P_5024, P_5050, P_5051, P_5052, P_5055,
        P_5056, P_5060, P_5068, P_5069, P_5080, P_5081,
        Adam5024 = P_5024, Adam5050 = P_5050, Adam5080 = P_5080, Adam5081 = P_5081,
        Adam5000 = 5000,   // ADAM-5000 chassis, 4 slots
        Adam5000E = 5001   // ADAM-5000E chassis, 8 slots
    }

    public enum Adam6000Type
    {
        ADAM6015 = 1, ADAM6017, ADAM6018, ADAM6022, ADAM6024, ADAM6050, ADAM6051, ADAM6052, ADAM6060, ADAM6066,
        ADAM6217, ADAM6218, ADAM6224, ADAM6250, ADAM6251, ADAM6256, ADAM6260, ADAM6266
    }

    public enum Apax5000Type
    {
        NA = 0,
        Apax5013, Apax5017, Apax5017H, Apax5018, Apax5028, Apax5040, Apax5045, Apax5046, Apax5060, Apax5080,
        APAX5013 = Apax5013, APAX5017 = Apax5017, APAX5017H = Apax5017H, APAX5018 = Apax5018, APAX5028 = Apax5028,
        APAX5040 = Apax5040, APAX5045 = Apax5045, APAX5046 = Apax5046, APAX5060 = Apax5060, APAX5080 = Apax5080
    }

    // Channels of a module: analog in, analog out, digital in, digital out, counter.
    internal static class Channels
    {
        internal static int[] Of(Adam4000Type type)
        {
            switch (type)
            {
                case Adam4000Type.ADAM4011: case Adam4000Type.ADAM4011D: case Adam4000Type.ADAM4012:
                    return new int[] { 1, 0, 1, 2, 0 };
                case Adam4000Type.ADAM4013: return new int[] { 1, 0, 0, 0, 0 };
                case Adam4000Type.ADAM4015: case Adam4000Type.ADAM4015T: return new int[] { 6, 0, 0, 0, 0 };
                case Adam4000Type.ADAM4016: return new int[] { 1, 1, 0, 4, 0 };
                case Adam4000Type.ADAM4021: return new int[] { 0, 1, 0, 0, 0 };
                case Adam4000Type.ADAM4024: return new int[] { 0, 4, 4, 0, 0 };
                case Adam4000Type.ADAM4050: case Adam4000Type.ADAM4150: return new int[] { 0, 0, 7, 8, 0 };
                case Adam4000Type.ADAM4051: case Adam4000Type.ADAM4053: return new int[] { 0, 0, 16, 0, 0 };
                case Adam4000Type.ADAM4052: return new int[] { 0, 0, 8, 0, 0 };
                case Adam4000Type.ADAM4055: return new int[] { 0, 0, 8, 8, 0 };
                case Adam4000Type.ADAM4056S: case Adam4000Type.ADAM4056SO: return new int[] { 0, 0, 0, 12, 0 };
                case Adam4000Type.ADAM4060: return new int[] { 0, 0, 0, 4, 0 };
                case Adam4000Type.ADAM4068: case Adam4000Type.ADAM4069: case Adam4000Type.ADAM4168:
                    return new int[] { 0, 0, 0, 8, 0 };
                case Adam4000Type.ADAM4080: case Adam4000Type.ADAM4080D: case Adam4000Type.ADAM14080:
                    return new int[] { 0, 0, 0, 2, 2 };
                default: return new int[] { 8, 0, 0, 0, 0 };   // 4017, 4017P, 4018, 4018P, 4018M, 4019, 4019P, 4117, 4118
            }
        }

        internal static int[] Of(Adam5000Type type)
        {
            switch (type)
            {
                case Adam5000Type.P_5013: return new int[] { 3, 0, 0, 0, 0 };
                case Adam5000Type.P_5017: case Adam5000Type.P_5017H: case Adam5000Type.P_5017P: case Adam5000Type.P_5017UH:
                    return new int[] { 8, 0, 0, 0, 0 };
                case Adam5000Type.P_5018: case Adam5000Type.P_5018P: return new int[] { 7, 0, 0, 0, 0 };
                case Adam5000Type.P_5024: return new int[] { 0, 4, 0, 0, 0 };
                case Adam5000Type.P_5050: case Adam5000Type.P_5056: return new int[] { 0, 0, 0, 16, 0 };
                case Adam5000Type.P_5051: return new int[] { 0, 0, 16, 0, 0 };
                case Adam5000Type.P_5052: return new int[] { 0, 0, 8, 0, 0 };
                case Adam5000Type.P_5055: return new int[] { 0, 0, 8, 8, 0 };
                case Adam5000Type.P_5060: return new int[] { 0, 0, 0, 6, 0 };
                case Adam5000Type.P_5068: case Adam5000Type.P_5069: return new int[] { 0, 0, 0, 8, 0 };
                case Adam5000Type.P_5080: case Adam5000Type.P_5081: return new int[] { 0, 0, 0, 0, 4 };
                default: return new int[5];
            }
        }

        internal static int[] Of(Adam6000Type type)
        {
            switch (type)
            {
                case Adam6000Type.ADAM6015: return new int[] { 7, 0, 0, 0, 0 };
                case Adam6000Type.ADAM6017: return new int[] { 8, 0, 0, 2, 0 };
                case Adam6000Type.ADAM6018: return new int[] { 8, 0, 0, 8, 0 };
                case Adam6000Type.ADAM6022: return new int[] { 2, 2, 2, 2, 0 };
                case Adam6000Type.ADAM6024: return new int[] { 6, 2, 2, 2, 0 };
                case Adam6000Type.ADAM6050: return new int[] { 0, 0, 12, 6, 0 };
                case Adam6000Type.ADAM6051: return new int[] { 0, 0, 12, 2, 2 };
                case Adam6000Type.ADAM6052: return new int[] { 0, 0, 8, 8, 0 };
                case Adam6000Type.ADAM6060: case Adam6000Type.ADAM6066: return new int[] { 0, 0, 6, 6, 0 };
                case Adam6000Type.ADAM6224: return new int[] { 0, 4, 4, 0, 0 };
                case Adam6000Type.ADAM6250: return new int[] { 0, 0, 8, 7, 0 };
                case Adam6000Type.ADAM6251: return new int[] { 0, 0, 16, 0, 0 };
                case Adam6000Type.ADAM6256: return new int[] { 0, 0, 0, 16, 0 };
                case Adam6000Type.ADAM6260: return new int[] { 0, 0, 0, 6, 0 };
                case Adam6000Type.ADAM6266: return new int[] { 0, 0, 4, 4, 0 };
                default: return new int[] { 8, 0, 0, 0, 0 };   // 6217, 6218
            }
        }
    }

    public static class AnalogInput
    {
        public static int GetChannelTotal(Adam4000Type type) { return Channels.Of(type)[0]; }
        public static int GetChannelTotal(Adam5000Type type) { return Channels.Of(type)[0]; }
        public static int GetChannelTotal(Adam6000Type type) { return Channels.Of(type)[0]; }
    }

    public static class AnalogOutput
    {
        public static int GetChannelTotal(Adam4000Type type) { return Channels.Of(type)[1]; }
        public static int GetChannelTotal(Adam5000Type type) { return Channels.Of(type)[1]; }
        public static int GetChannelTotal(Adam6000Type type) { return Channels.Of(type)[1]; }
    }

    public static class DigitalInput
    {
        public static int GetChannelTotal(Adam4000Type type) { return Channels.Of(type)[2]; }
        public static int GetChannelTotal(Adam5000Type type) { return Channels.Of(type)[2]; }
        public static int GetChannelTotal(Adam6000Type type) { return Channels.Of(type)[2]; }
    }

    public static class DigitalOutput
    {
        public static int GetChannelTotal(Adam4000Type type) { return Channels.Of(type)[3]; }
        public static int GetChannelTotal(Adam5000Type type) { return Channels.Of(type)[3]; }
        public static int GetChannelTotal(Adam6000Type type) { return Channels.Of(type)[3]; }
    }

    public static class Counter
    {
        public static int GetChannelTotal(Adam4000Type type) { return Channels.Of(type)[4]; }
        public static int GetChannelTotal(Adam5000Type type) { return Channels.Of(type)[4]; }
        public static int GetChannelTotal(Adam6000Type type) { return Channels.Of(type)[4]; }
    }
}
