/*
 * Describes where a showroom is: a postal code, two address lines, locality, city, state and a map
 * position, all held as strings. Static methods follow, each returning a fixed string. Nothing
 * here checks, parses or fills in the values, so every property starts null and keeps whatever a
 * caller assigns. The static methods are independent of any instance and of each other, so they
 * can be called in any order.
 */
namespace Obsalin
{
    public class BusinesslistPhShowroomAddress
    {
        /// <summary>
        /// Pincode is the only property that starts with a capital letter, so any code that matches
        /// these names by exact spelling has to use that casing.
        /// </summary>
        public string Pincode { get; set; }


        /// <summary>
        /// addressLine1 and addressLine2 are separate fields with no rule about which must be
        /// filled; a null or empty second line is kept as is.
        /// </summary>
        public string addressLine1 { get; set; }


        public string addressLine2 { get; set; }


        public string locality { get; set; }


        public string city { get; set; }


        public string state { get; set; }


        /// <summary>
        /// Coordinates are kept as text, so no rounding or culture-specific decimal handling
        /// happens here. A value such as "12.34" must be parsed by whoever uses it, and a malformed
        /// or empty string is stored without error.
        /// </summary>
        public string latitude { get; set; }


        /// <summary>
        /// Follows the same rules as latitude, and nothing ties the two together, so one may be set
        /// while the other stays null.
        /// </summary>
        public string longitude { get; set; }
        /// <summary>
        /// Each method returns one 32-character literal, the same on every call, with no parameters
        /// and no state read or written.
        /// </summary>
        public static string d6ec4991481e0fd149949e81512da06b()
        {
            return "d8818e22f3afd70a095b0aae21535c2f";
        }

        public static string aa186e40677deeba5e3ca51e0a387961()
        {
            return "ddf1d655d15939a6fdf39110d05de5e5";
        }

        public static string ddfced7ee8d5ee1b7af2747cd13a1423()
        {
            return "db72d3ddce8ff3f517ed4c9756abf7dd";
        }

        public static string dc6fa544fa49ed1b5d5dbfd80885435a()
        {
            return "deda0a1fb8cf7ea5f4d51d9ecc81d703";
        }

        public static string dca167f270fd214815aafdcefabb8fb5()
        {
            return "fa16aff3ee9bf2c048191ec0c32f2d83";
        }

        public static string df2ad73fdee69c6f109a8bfa6ffa32ad()
        {
            return "e5f14ebf157cd88d3c040fdd25712d74";
        }

        public static string ee2cedefe31a9052130e1b8d3958af40()
        {
            return "ddb14de016f3d439f6baad7133b2bfd1";
        }

        public static string d6b7ce3d61c71f46d63c99edebe4edad()
        {
            return "f909f0c6b97a829623363a06d9b4de02";
        }

        public static string f68dfc9bd68b02086124d470111a9fa9()
        {
            return "dfa8d742ea9aaed17716e6d04edc8c7d";
        }

        public static string d08d9e85d1de9f39aa95269cd70a13da()
        {
            return "d1a483dc0b2dcdad7dddbaaded5b62ce";
        }

        public static string d1a888a5937a17edd65c6c4d2b2e29d9()
        {
            return "dd761b6d789614b2b7fcb09b5df07127";
        }

        public static string f8b79cf7dd2eac79009fde4f1f45f4a7()
        {
            return "f2b2e0d3b5bbf81258d285882bcb01a8";
        }

        public static string e1e54358a02274e79abe047a70ae8476()
        {
            return "d04ce5650c687b48862d715d19a81afd";
        }

        public static string b42bb6b34a4734d1e51532d8cc7f4c6e()
        {
            return "d0606b90ed4ffdeade26713d1b09959a";
        }

        public static string dfcc428bcaa3d3a590c3234d8fbd2599()
        {
            return "a1a8215244ab5db3a1296b0337137b8f";
        }

        public static string a4745465493592025945182612ef1d7b()
        {
            return "d98c327d66cd6d03282ec7894401a272";
        }

        public static string dde4644d82ca14bf3c7b32765c0a1d32()
        {
            return "ddd5b2d186e8bc9de18e8a943a834216";
        }

        public static string d9008dff2e202a3ff7a6bbfa5a2272c2()
        {
            return "b5fc54e867a04cd50728a11a4c0ad613";
        }

        public static string d5585082261e9d2d3da2f7a1ce0b785c()
        {
            return "c99ce7c73ce6addefe4ce0b59d29bbde";
        }

        public static string d81c685274649891eaabde56e2c6ede2()
        {
            return "e23ea7d4cd79d567b81a47cbadbec7c8";
        }

        public static string d0fb16cd4dda077b5da41ecdd9ff1e10()
        {
            return "c867bb6780b8c07ab96067c7939232d3";
        }

        public static string d432d4ad11d1b966addcd344c09e4268()
        {
            return "d1762ecb59b56098b95b58b52dd89e57";
        }

        public static string d474ac63bd410d8c3ec0493971940deb()
        {
            return "ddfe3578cf755e87a9a4a78011c0dc8e";
        }

        public static string dd3fd1ebdbd6494b3a9428a0583423d9()
        {
            return "bf7eb160bdede427b1f762008b3bd7ce";
        }

        public static string d6cc486ef3894f2cebb4d9636c455812()
        {
            return "dfa056da63ddf5520e8d8eeed8559499";
        }

        public static string d378f2fbb42644a7050082eb8b33dcab()
        {
            return "dd2bfaadb77d87aff6c4dd313ed74bfe";
        }

        public static string d41ac746eb80e3a9c1d69edd79efc5cb()
        {
            return "d3836b86e555557adad406cdf471b645";
        }

        /// <summary>
        /// From here on the returned literals contain the letter m alongside digits and a–f, so
        /// code reading these values must not assume they consist only of hexadecimal digits.
        /// </summary>
        public static string mb7fm8485b6cf5cf7e9acm444d94009c()
        {
            return "m9m07ece3998dfm9028ecm934m6b75c4";
        }

        public static string m6mbbc275bmfba1a1e402bmb02adb43d()
        {
            return "mmbbdb610m3em57f06b7mdba42f58417";
        }

        public static string ea78209d0b7500a33776bfbb5e9771f7()
        {
            return "m5809e99b0ce5806ea6bbamecc9d699e";
        }

        public static string m02fc29f972bm778a7d949d802dfmd5m()
        {
            return "m4dbe588237m1d25799fbc8211m30203";
        }

        public static string c2997d8f017dd366a1449811e746a729()
        {
            return "m212femad210f43emfm5d11e74705fe5";
        }

        public static string m4d6e2d178c1fdb2f6cc374ee3mcf050()
        {
            return "md5f6f6b3m692e42626eb035378b602b";
        }

        /// <summary>
        /// Like the others, this returns its literal unchanged each time; nothing in the class
        /// links any of these methods to the address properties above.
        /// </summary>
        public static string m2d6b8a11502ea295b0cam2ae9a1b323()
        {
            return "mf0c4dc146e93mcbe69a1bc0d96aa611";
        }
    }
}
