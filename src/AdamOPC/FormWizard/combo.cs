/*
 * Each enum gives consecutive integers from Non = 0 to a set of ADAM or APAX module models, so an
 * integer index converts to a model with a cast. The same model has a different number in each
 * enum: Adam4015 is 1 in cbxIdx_4000 but 5 in cbxIdx_4000_ADAMOPC, and Apax5040 is 1 in
 * cbxIdx_ApaxDio but 6 in cbxIdx_ApaxAll. A value therefore has to be cast with the enum that
 * matches the list it came from.
 */
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC.FormWizard
{
    public enum cbxIdx_4000
    {
        /// <summary>
        /// Zero stands for no model chosen, ahead of the first model.
        /// </summary>
        Non = 0,
        Adam4015 = 1,
        Adam4015T = 2,
        Adam4017P = 3,
        Adam4018P = 4,
        Adam4019P = 5,
        Adam4024 = 6,
        Adam4051 = 7,
        Adam4055 = 8,
        Adam4056S = 9,
        Adam4056SO = 10,
        Adam4068 = 11,
        Adam4069 = 12,
        Adam4117 = 13,
        Adam4118 = 14,
        Adam4150 = 15,
        Adam4168 = 16
    }
    /// <summary>
    /// A longer list of 4000-series models than cbxIdx_4000, numbered independently of it.
    /// </summary>
    public enum cbxIdx_4000_ADAMOPC
    {
        Non = 0,
        Adam4011 = 1,
        Adam4011D = 2,
        Adam4012 = 3,
        Adam4013 = 4,
        Adam4015 = 5,
        Adam4015T = 6,
        Adam4016 = 7,
        Adam4017 = 8,
        Adam4017P = 9,
        Adam4018 = 10,
        Adam4018P = 11,
        Adam4018M = 12,
        Adam4019 = 13,
        Adam4019P = 14,
        Adam4021 = 15,
        Adam4024 = 16,
        Adam4050 = 17,
        Adam4051 = 18,
        Adam4052 = 19,
        Adam4053 = 20,
        Adam4055 = 21,
        Adam4056S = 22,
        Adam4056SO = 23,
        Adam4060 = 24,
        Adam4068 = 25,
        Adam4069 = 26,
        Adam4080 = 27,
        Adam4080D = 28,
        Adam4117 = 29,
        Adam4118 = 30,
        Adam4150 = 31,
        Adam4168 = 32
    }
    public enum cbxIdx_5000
    {
        Non = 0,
        Adam5013 = 1,
        Adam5017 = 2,
        Adam5017H = 3,
        Adam5017P = 4,
        Adam5017UH = 5,
        Adam5018 = 6,
        Adam5018P = 7,
        Adam5024 = 8,
        Adam5050 = 9,
        Adam5051 = 10,
        Adam5052 = 11,
        Adam5055 = 12,
        Adam5056 = 13,
        Adam5060 = 14,
        Adam5068 = 15,
        Adam5069 = 16,
        Adam5080 = 17,
        Adam5081 = 18
    }
    public enum cbxIdx_6000
    {
        Non = 0,
        Adam6015 = 1,
        Adam6017 = 2,
        Adam6018 = 3,
        Adam6022 = 4,
        Adam6024 = 5,
        Adam6050 = 6,
        Adam6051 = 7,
        Adam6052 = 8,
        Adam6060 = 9,
        Adam6066 = 10,
        Adam6217 = 11,
        Adam6218 = 12,
        Adam6224 = 13,
        Adam6250 = 14,
        Adam6251 = 15,
        Adam6256 = 16,
        Adam6260 = 17,
        Adam6266 = 18
    }
    public enum cbxIdx_ApaxAll
    {
        Non         = 0,
        Apax5013    = 1,
        Apax5017    = 2,
        Apax5017H   = 3,
        Apax5018    = 4,
        Apax5028    = 5,
        Apax5040    = 6,
        Apax5045    = 7,
        Apax5046    = 8,
        Apax5060    = 9,
        Apax5080    = 10
    }
    /// <summary>
    /// A subset of cbxIdx_ApaxAll with its own numbering, so its values cannot be used as
    /// cbxIdx_ApaxAll values.
    /// </summary>
    public enum cbxIdx_ApaxDio
    {
        Non         = 0,
        Apax5040    = 1,
        Apax5045    = 2,
        Apax5046    = 3,
        Apax5060    = 4
    }
}
