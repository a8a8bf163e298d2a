/*
 * Holds the mutable state of one run in a single object that other code reads and writes through
 * public properties. The constructor fills every field with a start value: empty strings, a limit
 * of 10, page and scroll counters at 1, all flags off, fresh empty lists, zeroed counters and a
 * UTC timestamp. SetData later swaps in the result and log lists together and refreshes the
 * timestamp. The static methods at the end stand apart from this state: each returns a fixed
 * string and touches no instance.
 */
using System;
using System.Collections.Generic;

namespace Obsalin;

/// <summary>
/// Instance variable session
/// </summary>
public class AppSession
{
    /// <summary>
    /// Code and Name come straight from the constructor arguments without checks, so a null passed
    /// in stays null here.
    /// </summary>
    public string Code { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Starts as an empty string rather than null, so callers can read its length or compare it
    /// before any process has been recorded.
    /// </summary>
    public string LastProcess { get; set; }
    public string SearchKeyword { get; set; }
    public string Category { get; set; }
    /// <summary>
    /// Defaults to 10 in the constructor; nothing in this class clamps it, so zero or a negative
    /// value set later is stored as given.
    /// </summary>
    public int TargetLimit { get; set; }
    
    public bool IsDebug { get; set; }
    public bool IsLoadImage { get; set; }
    /// <summary>
    /// Page and ScrollKe both start at 1, so they count from one, not zero; no code here ever
    /// advances or resets them.
    /// </summary>
    public int Page { get; set; }
    public int ScrollKe { get; set; }
    /// <summary>
    /// IsProcessing and IsStopScroll are plain booleans with no locking, both false at start; any
    /// code that sets them from another thread relies on its own ordering.
    /// </summary>
    public bool IsProcessing { get; set; }
    public bool IsStopScroll { get; set; }
    
    /// <summary>
    /// Keeps the settings object by reference as passed in, so later changes made through that
    /// object are seen here too, and a null argument is accepted.
    /// </summary>
    public AppSettings Cfg { get; set; }
    /// <summary>
    /// Each session gets its own empty lists in the constructor, so adding to one session never
    /// shows up in another unless a list is shared by assignment, as SetData does.
    /// </summary>
    public List<LeadTarget> Targets { get; set; }
    public List<Lead> Results { get; set; }
    public List<Log> Logs { get; set; }
    /// <summary>
    /// ListIds and ListIdsStr are two separate lists; nothing in this class keeps them in step or
    /// removes duplicates.
    /// </summary>
    public List<string> ListIds { get; set; }
    public List<string> ListIdsStr { get; set; }
    
    /// <summary>
    /// Insert, update and ignored counts start at zero; this class never increments them, and as
    /// int they wrap only past about 2.1 billion.
    /// </summary>
    public int JmlInsert { get; set; }
    public int JmlUpdate { get; set; }
    public int JmlIgnored { get; set; }
    /// <summary>
    /// Stored in UTC; only the constructor and SetData set it here, although the public setter lets
    /// other code change it.
    /// </summary>
    public DateTime LastUpdate { get; set; }

	// Constrcutor untuk inisialisasi AppSession
    public AppSession(string code, string name, AppSettings cfg)
    {
        Code = code;
        Name = name;
        // Empty strings here and below mean "not yet set" without risking null dereferences on
        // first read.
        LastProcess = "";
        SearchKeyword = "";
        Category = "";
        TargetLimit = 10;
        
        IsDebug = false;
        IsLoadImage = false;
        // Paging and scrolling begin at the first position of a fresh run.
        Page = 1;
        ScrollKe = 1;
        IsProcessing = false;
        IsStopScroll = false;
        
        // Settings are the only reference-type input kept as is; every collection below is created
        // new.
        Cfg = cfg;
        Targets = new List<LeadTarget>();
        Results = new List<Lead>();
        Logs = new List<Log>();
        ListIds = new List<string>();
        ListIdsStr = new List<string>();
        
        JmlInsert = 0;
        JmlUpdate = 0;
        JmlIgnored = 0;
        // UtcNow is used, so displaying it in local time needs a conversion by the caller.
        LastUpdate = DateTime.UtcNow;
    }

	// Method untuk update data hasil dan log
    public void SetData(List<Lead> results, List<Log> logs)
    {
        // Replaces the list references instead of copying items, so the caller's lists become the
        // session's own and later edits by either side are shared. A null argument is stored as
        // null, discarding the empty lists the constructor set up. Targets, the id lists and the
        // counters are left as they were.
        Results = results;
        Logs = logs;
        // Refreshed on every call, even when the same lists are passed again, so it marks the last
        // call rather than the last real change in data.
        LastUpdate = DateTime.UtcNow;
    }
	
	/// <summary>
	/// Each of these static methods takes no argument, reads no session state and returns the same
	/// fixed 32-character hex literal on every call, so it can be called without an AppSession
	/// instance and its result never varies between runs.
	/// </summary>
	public static string d901275cd1e817cfabbd7a951a9ba7de() => "d80add984d6dac33c3f235a4c68a0e57";
	public static string deda5c6d0d0d6af9ce309dd843d39c40() => "d4aeccede69e823bef231fc4c00e3532";
	public static string d1b297655db99b40f6bdd0cded2da9fe() => "d80b7d33188a1aa0eef9999c0d4d440d";
	public static string d48b338cbb782609aa1cdcfcd2b22da8() => "dd6cb9aea4419fd6293a307b9a94f0ac";
	public static string db4d767d1cd3191ee4374953e69b15a6() => "dcb23d78ca0130db97c80b9832d0c098";
	public static string dbbad816dc48e88e609ac13fd6aebd4f() => "c9b11e6d4ba09a80d2d129d35a4cfcec";
	public static string dad87dea4719cc4eadf58dc1d565426f() => "d2b7a9f2b21757d02df083bd4d253030";
	public static string d8771ddd06816d474a4e00cdd17e3ea5() => "dcfa0baf080ab9f6dabdada7e7d92dc1";
	public static string d5ad5f493ff9458fd5e1d31c6d96d17d() => "ddc651220c62226ef4bfb432ee4dbad7";
	public static string dc97cd270f47920cfd174dc2c47da715() => "dded8d2f1dcb767828597b602913e3ad";
	public static string da64451fe45dc1c952a97649b546188e() => "ec9943f0bd17c96ddfcf078d23ca5b94";
	public static string dc9e7bf49a7d963479c49dbadaf6ca46() => "fb981f4053e35a77fccd1beb498ad2b5";
	public static string d2fab54942f3c5e89fac036168ddff25() => "a3250d9be8f3a0ef6106ce68af31d2df";
	public static string dd4686b7d19060b9caf6d8ad4dd8a83f() => "d463ad05bce21ff04ddb750bd85c3d22";
	public static string dcdda1285eb93ada8dc5aad78bdbc02d() => "e22abae3e2fad8c4774c02428e195f17";
	public static string b0410cc4ebd276f59a9f138e3d2b0783() => "ba419d46d3b27229ed264b1580d825b7";
	public static string db563c9cb5ea56466bc5e9e246babbf5() => "b7e8a27a0343556f951a59ce888eaccb";
	public static string eba429c1669845a08c50a1e4dee28199() => "dadead406c29f418d35fedd0d51119e1";
	public static string d9ec34e3a3a6b40ab635d8dcd3236f6a() => "d0e6e2055e98d408174ce762b5daae92";
	public static string de33d1bd744bd665282775279b44cd2d() => "debbba46cc751fed7b2e5ac0b3eeb7ef";
	public static string d9bfbaf4d228272c2e8b7a8d705c5697() => "df2e6ede3a2b457233647e6ba44d23cd";
	public static string bee6880915e09efcf16ce8a733b33ca0() => "aa6e34f841b5a261c653632d21eeb08b";

	/// <summary>
	/// This block follows the same pattern: a parameterless static method returning one constant
	/// literal, unaffected by any property above.
	/// </summary>
	public static string d91efe1c59468db41ce1431dcf3cdd9d() => "e58f22d293129dd628ce0e0aa0cc4d51";
	public static string da3fdd77d9d323afb0f42ab206c5a307() => "d96fad1ca9edfee81bfeb9cdb59d0c3b";
	public static string d8a2401ce2ed0d3ccce46d9944beddf0() => "d04eeabb5daad657d1165fead86dbcbd";
	public static string c14538763195f4466ae62b331ea99084() => "de0dd13d1ddc52fabd343bdebe8e86bc";
	public static string f10d62eebe58c538cb074b71a76cd356() => "db3d1edd3d81ffcddb0b4ebea8a2beac";
	public static string e1b48567e2493c892c193ebd3f2f9e15() => "d0d731a3e128bd20e9d82223c02af2c3";
	public static string ddd2070e4dc7249d225a4df2d53cab41() => "cc7e4c55fd53c839dfbda1fe1539da7b";
	public static string dbedc0d572fb1e015728cdb532592823() => "dc7b840fe762a6ac64c12a475d5667ca";
	public static string acbb734c06faa9b5d56b7c66eeccb689() => "d931a24495e0cbcddefa5d62865014a5";
	public static string d126dd9917d5ea3dd14b3e412ef9d2db() => "fc9e012f3978d258b61255e9d79c245a";
	public static string d7550afd6d9eeb0e3b58f5c355a1343c() => "dd1803d64f223b5c6a83e6cf798c27f5";
	public static string a930a2c522f73f8cfb47443b187b35ae() => "d565c66cfd6c5dce6fe852f58c2a9f40";
	public static string ddd777731395f339b644f176616ce1fe() => "df9fa5e189190e25fd1f68fd3fcfd902";
	public static string d1d40479de2a8dfbd1878dae81c49f4d() => "cc1c09ad238d0a2dad902a7e978e28a0";
	public static string c95a0953456bd9d02ee3b3621930657d() => "db46c94cb4d134643c165bff273c2485";
	public static string dfe0414bbc3d94eb27ea9535f3dde6a3() => "d328dea35df3785e9a79f7fd1e1881b2";
	public static string d6d4f5e5c9849547be330a508ddbb577() => "a05d57e254ef3b4d3a0d7783b47eafb1";
	public static string dac62bc636cba5420c57e729594fd625() => "ded915a62ab73214bab2c57439bde8ca";
	public static string ca9a277dfad9109d0f86d4434cc81149() => "df262a1bb572880ced86a28c9e7bbd0a";
	public static string dd52502cbd82f8d7dbf44874bc22d50b() => "d4ddd44b7d4d0ac90c393654efe11c7d";
	public static string d0ea1fb929a4534f0ab13b7f80cf9bc7() => "aa9cf3f437acebf8bd71ae5571e312f4";

	/// <summary>
	/// Same pattern again; the returned literals are compile-time constants, so changing one means
	/// editing its line here.
	/// </summary>
	public static string d14a1bc0b6bfd62c759ea4df310771af() => "dc2fe2929ac3d7a8028f5244e62ddc8c";
	public static string d4dcc77d7d3e56fd51dabdd75c3b8cbd() => "d0cfca45b4e5cb54da4a2e2b95331ef1";
	public static string d3bc8e0c10d463c600716b9f28cc4b65() => "d5dcdf4ddbe161d5c10b8a0940698b6a";
	public static string d447e70534c17e5a1d51dd55408f4240() => "da2adecddfd6ed80a3335dc0ffcec1fc";
	public static string d8b88bc463c351caefdb8220b67f04bf() => "d4663edbc53bee57a5fa72f199191fac";
	public static string ddecb8e59a273c33bd4d74ebfb14cbd4() => "d37863664dc0549394ebad496534d35d";
	public static string a943c792e9441a598e2a5fab9966a084() => "aff610e701b414517d21cad31f4a8943";
	public static string e9fb737eadae549b6c583d3a9d3d1c24() => "f7234a854ebed1b042f9c6da598e397a";
	public static string d97bb55fd16a9a5b968035dd59187931() => "d17d83d7de390dcf13686d21d7e7ac80";
	public static string b2728e0f64f41ae760f4d518de0101d7() => "de9c0086348b030b540cf6023a0ab6dd";
	public static string dccc51eed8e1a89ddac59dddb35875d5() => "d275a764564d381744639052fb4dfadc";

	/// <summary>
	/// Another short block of static constant returns, independent of Cfg, Targets or any counter.
	/// </summary>
	public static string e5f3655731261a021336aaa53da180ad() => "ec79a0771e931f2648f05ea06d3c5142";
	public static string d030a01e36a3ad8a204852fe0205c326() => "d8583d3dfc9b8e935078d51b3b16dd8c";
	public static string d37d23f5dd30af5d700b82dd1dd83d23() => "ad4eb4c8705ef746a2dcdde91ed92a16";
	public static string a0ec68f9c21c001ff69bcdd02d569f0e() => "de2502d6bf7d7a37fa6e78a538cb235a";
	public static string a0168912890c25656cb5bac40ac20962() => "df2d246fd3d3b410e5f8051e57955821";

	/// <summary>
	/// The largest block, with the same shape: no parameters, no side effects, one fixed literal
	/// each.
	/// </summary>
	public static string de00b9cc1cf22ed3ef3dabb488c9840b() => "de6f3b6e6fbde37d73db0dcee6aac52c";
	public static string da22dceedbad21b7e7571e267c97b6dc() => "d12fdb717827db41cbecf9db342d391c";
	public static string d7df672779eacd19d60fd7d2d01fcdad() => "be5c44c5fe5737a5b453341a64dc07bf";
	public static string d189a072035710fb9f83fa4e4979d614() => "d1b5f3e5ebc5a04010b1b17cb5210f43";
	public static string d27d390aa1367d4c0c9d39c78638091f() => "bf38354cefafd9dc6c2ce2406509db74";
	public static string d5fde05270991c6cb4c31fb601ff1e04() => "deda71d73f9104c7b1306ed03d822ce1";
	public static string d2daaf8f4871eb9afbc8cfc4d5f1f1db() => "dd1d889c4f6b0d9c4e8bd6a5aa6d6b5e";
	public static string fb75d6291951de617826c8e882a77cb3() => "d85668028108e5cc797b2cfe67d25dfd";
	public static string d06fea656bd0fc335b6924c3a777b6c5() => "d38e80db1797ba43be939daf838d1bdd";
	public static string d8fad8fa33d7a781a9d00dd2494221dc() => "de24f20a8f7cb9f8b3d87533b00ab759";
	public static string dca3caefe53b5eb3f9acd114c3d6693c() => "f24a2c931b1d710aca1949c05f554c90";
	public static string be17739f6251d02df5207d8b6120b472() => "d5e96ef202f8dbd810df18d85da32604";
	public static string d2ed6dd9e32393c3185231db5ac8d4fe() => "ddad3afb806727197dceac3aa40bc44e";
	public static string dd12ead98be1ba9d7db99ed22db5b599() => "decc84e9723689bf6adeb02a865c5265";
	public static string dc5fce4502d8d12d968cc98f18fd2583() => "ddf02dba860652b571412a7add7c1282";
	public static string c4ee3ac087f31175fc0092f54b0d36a1() => "d09d0ccda26b6ce66e4203976128cc1a";
	public static string d4c882daf290b3990306dfc7abcebd90() => "f342f9756714ac2bda0d1623ba4a15a7";
	public static string fd92e2ba77ff1e5b0ccf032e260308b8() => "d50d1d39182ad20f75d2c334015db1d0";
	public static string db135c5b01e0d0d04d7b8b0e75d4fd6f() => "f3d1b8469408c20195f5d94530bd031f";
	public static string dc4bf72b486f579b7f334a6a5b5ccccb() => "d99d91f1ce1b6629cd09012c95b5a5d0";
	public static string c506c877f0579f2ec6ed022f30eaf487() => "fedb2aa5588cdd52d409006681c63003";
	public static string db1923c9ecdcaa9bcdd9653479f5d462() => "d4843e57caf5248747933bd2f2aea4c4";
	public static string b1a79404707d3a815455f6b2a93b9b41() => "d206ac121d5dd24dce2e2c855d29912d";
	public static string d2508423077070c88dd21ed0defd5e7b() => "dc58bd8df173957471cff759c300e5d3";
	public static string eecb855b6eeddfdb34fc95be7a01aff1() => "ddd5de5540b0a5a7db6cd8802b60df06";
	public static string a183dd6354ba263b1029bc74f8147ecd() => "d23d37d8f58394354dfc84a8476777d5";
	public static string d76ece0bb6aacfd408dd3c8d1fbc2be5() => "dccdd6aa526e6ab122db54ceaae892d1";

	/// <summary>
	/// The final block of constant-returning static methods, ending the class.
	/// </summary>
	public static string e5fb844a48fa424e91d9b148f18a7d5d() => "da2f152be4d453f703a4241e0fcf1c09";
	public static string d7fdd6d353dfffb300e4b673200312ed() => "f0660b5c8683b3497faa96794f7d852c";
	public static string dae11b1f252f3b171e62c79488ed9961() => "de97167760b56a5667d6bd1d72dddc6d";
	public static string d82b1fd08a6b85b2393c79f532d0cddc() => "b1cda59ae844b2ebb18f31b7b6d46e68";
	public static string d9fc908a8b6150d29e7c51c3f192da1c() => "df269f2932ecd516e0c2e75daddfddda";
	public static string d057482d12b7d8151c1e8522180858c9() => "d4edda1325d9e4d8b21def532cc842c4";
}
