/*
 * Holds one uploaded image of a listing as four settable properties and offers a set of static
 * methods, each returning a fixed 32-character string. The properties carry no logic or
 * validation. The static methods read no instance state, so they can be called without creating an
 * object.
 */
namespace Obsalin
{
    public class BusinesslistPhUserImages
    {
        /// <summary>
        /// external_id is text while id is a long, so the two identifiers can't be compared or
        /// swapped without conversion; it stays null until assigned.
        /// </summary>
        public string external_id { get; set; }


        /// <summary>
        /// Defaults to 0 when never assigned, so a real height of 0 cannot be told apart from a
        /// missing one.
        /// </summary>
        public int height { get; set; }


        /// <summary>
        /// Typed long rather than int, so identifiers above 2,147,483,647 fit without overflow;
        /// like height, it reads 0 when unset.
        /// </summary>
        public long id { get; set; }


        public string url { get; set; }
        /// <summary>
        /// Each static method from here on returns the same literal on every call, with no
        /// arguments, no state and no side effects; its value changes only by editing the literal.
        /// </summary>
        public static string ddf280de1ab93318eceab46a2cf1cffe()
        {
            return "d9c9d1111ca7de80e5df7cea54adb17d";
        }

        public static string dcc25f03091dca9d3fae544f18e3836d()
        {
            return "d434ddb85993785f7b8499c0960c5f40";
        }

        public static string d2f2d88cd14fd189dd5f9cadd52f997d()
        {
            return "d38ebe3efcd23ddd36d66db6f25ba8ba";
        }

        public static string aae022b1e3cb4bb735bab807e7443fe6()
        {
            return "efdf0c3ccddb9973d7b2cef05aa9eb81";
        }

        public static string b5214c50756f488fd2bca14158def9cd()
        {
            return "be57e30f28482d6536c4855b0cba0d90";
        }

        public static string d9809951f5d4de157df69903bbe5ecc5()
        {
            return "d816d28b5c656cddbd1e5ca1d54afadc";
        }

        public static string b9b6ba97ac8c65a8125c7037d6dd5b67()
        {
            return "dc6523b06feb7cd52eb80b70034d8e16";
        }

        public static string da2d15c5ef51181793cb004ffe7c9ed5()
        {
            return "fc8a668b7824a815eb460934c760942e";
        }

        public static string c0a46412bad8b63a536030f6a481cc67()
        {
            return "d7aad57f20dace46c21c5185ed28817a";
        }

        public static string d0eed942ff168edff0bc46dd9bdf6de5()
        {
            return "dd17d5a16ed4cdb74ffdebe8fd505210";
        }

        public static string d16d58ed12f5d7a9ab3b151b1a99267d()
        {
            return "daae3a14da4f9c3d26e2f457353a1475";
        }

        public static string df1dbddddc66c701372c37fff7fbd9ec()
        {
            return "eaff1f599456df52ab3b9002cde92ec6";
        }

        public static string d80da5594750059d64a2c21cb21e4eea()
        {
            return "f93cf8d58b8d57da9322dff56a20cc63";
        }

        public static string dfb6178b57aed23153b9c82151d1dd1b()
        {
            return "d99dd9cfac9f08a09129165c2dd72dd9";
        }

        public static string c16aea9c2e2ff4865431d205ff4cf204()
        {
            return "cfccbf91f8f7498084b1379c230b9a15";
        }

        public static string dab06808dc57e59e693979360ba8c0a0()
        {
            return "daa98b443b2034b3c1de528f3b1b56f4";
        }

        public static string d35f1b3db562ac9453d12852414945a3()
        {
            return "d3f032f5d9ad0ddb3160c3993bf4118b";
        }

        public static string df072c64b9f26f4de0dd972bd17c19d8()
        {
            return "dce7e10a1ebf3440141e50b51d2e6b7d";
        }
    }
}
