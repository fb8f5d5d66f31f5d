using System;
using System.IO;

namespace AdamOPC.Tests
{
    // A fresh copy of the seed configuration for each test.
    static class Config
    {
        public static string Copy()
        {
            string file = Path.Combine(Path.GetTempPath(), "AdamOPC-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AdamOPC.xml"), file);
            return file;
        }
    }
}
