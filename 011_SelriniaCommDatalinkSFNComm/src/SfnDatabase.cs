/*
 * Holds one device's parameter set for the SELRINIA digital protocol: a property and a protected
 * backing field per parameter, FLP objects built from one exponent byte and two mantissa bytes,
 * byte arrays for multi-byte blocks, and readflg or reading booleans that record which items have
 * arrived. The set methods take a Hashtable keyed by integer offset whose values are boxed bytes
 * and copy bytes at fixed offsets into fields; setDatabase fills the common header and one family
 * method such as setSCTDatabase fills the rest. import copies the common part from another
 * instance, then the part chosen by a DEVICE_KIND value, sharing that instance's arrays and FLP
 * objects instead of cloning them. serialize and deserialize write and read a one-value-per-line
 * text form. getGrossStatus, getTypeRangeOfURL and get_URL derive results from gs and type_range.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;


namespace Selrinia.Comm.Datalink.SFNComm
{

	/// <summary>
	/// SELRINIA Digital Protocol SFNデータベースクラス
	/// </summary>
public class SfnDatabase
{
	/// <summary>
	/// Device families that import dispatches on. import compares the caller's int with the
	/// declared order, so DSTJ is 0, ATT 1 and so on up to STEAMcube 9. Reordering or inserting
	/// members changes which importer an existing int selects. The value -1 is outside the enum and
	/// selects the copy of every field.
	/// </summary>
	public enum DEVICE_KIND{DSTJ, ATT, AVP, PTG, SCT, MAGNEW, ATLJ, GTX, SLX, STEAMcube};

	private const char cFlg = '1';

	public byte itemcnt{
		get {
			return itemcnt_;
		}
		set {
			itemcnt_ = value;
		}
	}
	/// <summary>
	/// setDatabase fills this from the eight bytes at keys 1 to 8, each cast to a char. The setter
	/// then removes every NUL, so the bytes 'A', 'B' and six zeros become "AB". Replace throws on a
	/// null value. deserialize assigns id_ directly, bypassing this setter, so a text line keeps
	/// any NUL characters it contains.
	/// </summary>
	public string id{
		get {
			return id_;
		}
		set {
			id_ = value.Replace("\0","");
		}
	}
	/// <summary>
	/// setDatabase fills this from keys 9 to 11: the exponent, then mantissa bytes 0 and 1.
	/// lrv_span_readflg becomes true only when keys 9 and 12 are both present in the same call. The
	/// value is written into the FLP object this getter returns, so after import that object is the
	/// one shared with the source instance.
	/// </summary>
	public FLP lrv{
		get {
			return lrv_;
		}
		set {
			lrv_ = value;
		}
	}
	/// <summary>
	/// setDatabase reads span from keys 12 to 14 and setMAGNEWDatabase reads it from keys 146 to
	/// 148. Only the setDatabase path can raise lrv_span_readflg. serialize writes span through
	/// FLP2Double, and deserialize parses it back with double.Parse.
	/// </summary>
	public FLP span{
		get {
			return span_;
		}
		set {
			span_ = value;
		}
	}
	/// <summary>
	/// A single byte from key 15 in setDatabase. It is the fourth entry of the text form, and
	/// byte.Parse rejects text outside 0 to 255 when deserialize reads it back.
	/// </summary>
	public byte conf_damp{
		get {
			return conf_damp_;
		}
		set {
			conf_damp_ = value;
		}
	}
	/// <summary>
	/// A single byte from key 16 in setDatabase. It is the fifth entry of the text form.
	/// </summary>
	public byte sw_ver{
		get {
			return sw_ver_;
		}
		set {
			sw_ver_ = value;
		}
	}
	/// <summary>
	/// No set method in this class reads this value. import copies it only on the deviceKind -1
	/// path, and deserialize parses it from the sixth entry.
	/// </summary>
	public byte manu_location{
		get {
			return manu_location_;
		}
		set {
			manu_location_ = value;
		}
	}
	/// <summary>
	/// setDatabase builds this as six lowercase hex digits from keys 20, 19 and 18, in that order,
	/// so the most significant byte comes from the highest key. For example, 0x01, 0x02 and 0xAB at
	/// keys 18, 19 and 20 give "ab0201". deserialize takes the seventh text entry unchanged.
	/// </summary>
	public string serial_no{
		get {
			return serial_no_;
		}
		set {
			serial_no_ = value;
		}
	}
	/// <summary>
	/// A single byte from key 21, with type_range_readflg. getTypeRangeOfURL uses only bit 5 and
	/// the low four bits, so within that method the values 0x05 and 0x45 produce the same code.
	/// </summary>
	public byte type_range{
		get {
			return type_range_;
		}
		set {
			type_range_ = value;
		}
	}
	/// <summary>
	/// Like every readflg and reading flag here, this starts false. A set method turns it true when
	/// the matching key is present. Within this class, only import can turn it back to false, by
	/// copying the flag from another instance.
	/// </summary>
	public bool type_range_readflg{
		get {
			return type_range_readflg_;
		}
		set {
			type_range_readflg_ = value;
		}
	}
	/// <summary>
	/// The three bytes at keys 22 to 24 in every family method. The bytes are written into the
	/// existing array, so the array must hold at least three elements. After import this array is
	/// the source's own instance, so a later set call on either object changes both.
	/// </summary>
	public byte[] status{
		get {
			return status_;
		}
		set {
			status_ = value;
		}
	}
	/// <summary>
	/// SCT, DSTJ, PTG and ALTJ tables carry this byte at key 25 and set eu_readflg with it.
	/// setMAGNEWDatabase reads key 25 as the start of sv instead.
	/// </summary>
	public byte eu{
		get {
			return eu_;
		}
		set {
			eu_ = value;
		}
	}
	/// <summary>
	/// Set by the family methods that read key 25 as eu. For a MAGNEW table, setMAGNEWDatabase
	/// raises sv_readflg instead and leaves this flag as it was.
	/// </summary>
	public bool eu_readflg{
		get {
			return eu_readflg_;
		}
		set {
			eu_readflg_ = value;
		}
	}
	/// <summary>
	/// Keys 26 to 28 (exponent, then two mantissa bytes) in the SCT, DSTJ, PTG and ALTJ methods. No
	/// flag records its arrival, and none does for eyhi either.
	/// </summary>
	public FLP eulo{
		get {
			return eulo_;
		}
		set {
			eulo_ = value;
		}
	}
	/// <summary>
	/// Keys 29 to 31 in the same four family methods as eulo. No readflg accompanies it.
	/// </summary>
	public FLP eyhi{
		get {
			return eyhi_;
		}
		set {
			eyhi_ = value;
		}
	}
	/// <summary>
	/// de_conf1 to de_conf5 come from keys 32 to 36, one byte each, in every family method.
	/// de_conf_readflg is not raised by any of them.
	/// </summary>
	public byte de_conf1{
		get {
			return de_conf1_;
		}
		set {
			de_conf1_ = value;
		}
	}
	public byte de_conf2{
		get {
			return de_conf2_;
		}
		set {
			de_conf2_ = value;
		}
	}
	public byte de_conf3{
		get {
			return de_conf3_;
		}
		set {
			de_conf3_ = value;
		}
	}
	public byte de_conf4{
		get {
			return de_conf4_;
		}
		set {
			de_conf4_ = value;
		}
	}
	public byte de_conf5{
		get {
			return de_conf5_;
		}
		set {
			de_conf5_ = value;
		}
	}
	/// <summary>
	/// A single byte at key 37. Only setDSTJDatabase, setPTGDatabase and setALTJDatabase read it.
	/// </summary>
	public byte exp_trn_type{
		get {
			return exp_trn_type_;
		}
		set {
			exp_trn_type_ = value;
		}
	}
	/// <summary>
	/// A single byte at key 48 in setDatabase. No flag accompanies it.
	/// </summary>
	public byte ft{
		get {
			return ft_;
		}
		set {
			ft_ = value;
		}
	}
	/// <summary>
	/// A single byte at key 49 in setDatabase, which also sets ut_readflg.
	/// </summary>
	public byte ut{
		get {
			return ut_;
		}
		set {
			ut_ = value;
		}
	}
	public bool ut_readflg{
		get {
			return ut_readflg_;
		}
		set {
			ut_readflg_ = value;
		}
	}
	/// <summary>
	/// setDatabase copies keys 50 to 52 into this object only when getTypeRangeOfURL returns "1F".
	/// For any other code it replaces the object with one computed by get_URL, so keys 51 and 52
	/// are ignored in that case.
	/// </summary>
	public FLP url{
		get {
			return url_;
		}
		set {
			url_ = value;
		}
	}
	/// <summary>
	/// Keys 53 to 55 in setDatabase. setAVPDatabase reads the same keys as input_zero, so a table
	/// passed to both methods fills both fields from the same bytes.
	/// </summary>
	public FLP aux1{
		get {
			return aux1_;
		}
		set {
			aux1_ = value;
		}
	}
	/// <summary>
	/// Keys 56 to 58 in setDatabase. setAVPDatabase reads the same keys as input_span.
	/// </summary>
	public FLP aux2{
		get {
			return aux2_;
		}
		set {
			aux2_ = value;
		}
	}
	/// <summary>
	/// A single byte at key 59 in setDatabase.
	/// </summary>
	public byte sn{
		get {
			return sn_;
		}
		set {
			sn_ = value;
		}
	}
	/// <summary>
	/// A single byte at key 60 in setDatabase.
	/// </summary>
	public byte mt{
		get {
			return mt_;
		}
		set {
			mt_ = value;
		}
	}
	/// <summary>
	/// Keys 64 to 66 (exponent, then two mantissa bytes) in the SCT, DSTJ, PTG and ALTJ methods. No
	/// flag accompanies it.
	/// </summary>
	public FLP height{
		get {
			return height_;
		}
		set {
			height_ = value;
		}
	}
	/// <summary>
	/// A single byte at key 67, which also sets lfcm_readflg. The companion value lfcv comes from
	/// keys 68 to 70 without a flag.
	/// </summary>
	public byte lfcm{
		get {
			return lfcm_;
		}
		set {
			lfcm_ = value;
		}
	}
	public bool lfcm_readflg{
		get {
			return lfcm_readflg_;
		}
		set {
			lfcm_readflg_ = value;
		}
	}
	public FLP lfcv{
		get {
			return lfcv_;
		}
		set {
			lfcv_ = value;
		}
	}
	/// <summary>
	/// Four bytes from keys 71 to 74, written into the existing array. Until key 71 arrives, the
	/// array keeps the four 0xff bytes from its initializer, and no flag marks whether it was read.
	/// </summary>
	public byte[] lfc_aux_value{
		get {
			return lfc_aux_value_;
		}
		set {
			lfc_aux_value_ = value;
		}
	}
	/// <summary>
	/// scratch1 to scratch4 are eight-byte blocks at keys 80, 88, 96 and 104. Each is written
	/// element by element into the existing array, and its own readflg is raised afterward. Every
	/// family method reads all four blocks.
	/// </summary>
	public byte[] scratch1{
		get {
			return scratch1_;
		}
		set {
			scratch1_ = value;
		}
	}
	public byte[] scratch2{
		get {
			return scratch2_;
		}
		set {
			scratch2_ = value;
		}
	}
	public byte[] scratch3{
		get {
			return scratch3_;
		}
		set {
			scratch3_ = value;
		}
	}
	public byte[] scratch4{
		get {
			return scratch4_;
		}
		set {
			scratch4_ = value;
		}
	}
	public bool scratch1_readflg{
		get {
			return scratch1_readflg_;
		}
		set {
			scratch1_readflg_ = value;
		}
	}
	public bool scratch2_readflg{
		get {
			return scratch2_readflg_;
		}
		set {
			scratch2_readflg_ = value;
		}
	}
	public bool scratch3_readflg{
		get {
			return scratch3_readflg_;
		}
		set {
			scratch3_readflg_ = value;
		}
	}
	public bool scratch4_readflg{
		get {
			return scratch4_readflg_;
		}
		set {
			scratch4_readflg_ = value;
		}
	}
	public bool de_conf_readflg{
		get {
			return de_conf_readflg_;
		}
		set {
			de_conf_readflg_ = value;
		}
	}
	/// <summary>
	/// Keys 195 to 197 in the DSTJ, PTG and ALTJ methods. setMAGNEWDatabase reads the same keys as
	/// real_damp.
	/// </summary>
	public FLP pv1damping{
		get {
			return pv1damping_;
		}
		set {
			pv1damping_ = value;
		}
	}
	/// <summary>
	/// Keys 61 to 63 in setDatabase. No flag accompanies it.
	/// </summary>
	public FLP pv1_spn2{
		get {
			return pv1_spn2_;
		}
		set {
			pv1_spn2_ = value;
		}
	}
	/// <summary>
	/// A single byte at key 17 in setDatabase. import copies it for every deviceKind.
	/// </summary>
	public byte mx{
		get {
			return mx_;
		}
		set {
			mx_ = value;
		}
	}
	/// <summary>
	/// Key 254 in every family method. getGrossStatus looks only at its low four bits.
	/// </summary>
	public byte gs{
		get {
			return gs_;
		}
		set {
			gs_ = value;
		}
	}
	/// <summary>
	/// Key 255 in every family method. No method in this class interprets it.
	/// </summary>
	public byte cs {
		get { 
			return cs_; 
		} 
		set { 
			cs_ = value; 
		} 
	}
	/// <summary>
	/// setATTDatabase reads pv_highest from keys 118 to 120 and pv_lowest from keys 121 to 123. The
	/// same keys serve as limit_lo and limit_hi in setAVPDatabase.
	/// </summary>
	public FLP pv_highest{
		get {
			return pv_highest_;
		}
		set {
			pv_highest_ = value;
		}
	}
	public FLP pv_lowest{
		get {
			return pv_lowest_;
		}
		set {
			pv_lowest_ = value;
		}
	}
	/// <summary>
	/// Keys 115 to 117 in setATTDatabase. setAVPDatabase reads them as shut_hi, and
	/// setMAGNEWDatabase reads key 115 as hw_conf.
	/// </summary>
	public FLP ecjt{
		get {
			return ecjt_;
		}
		set {
			ecjt_ = value;
		}
	}
	/// <summary>
	/// No set method in this class reads the output limits. They travel only through these
	/// properties and the deviceKind -1 path of import.
	/// </summary>
	public FLP output_limit_lo{
		get {
			return output_limit_lo_;
		}
		set {
			output_limit_lo_ = value;
		}
	}
	public FLP output_limit_hi{
		get {
			return output_limit_hi_;
		}
		set {
			output_limit_hi_ = value;
		}
	}
	public bool output_limit_readflg{
		get {
			return output_limit_readflg_;
		}
		set {
			output_limit_readflg_ = value;
		}
	}
	public bool lrv_span_readflg{
		get {
			return lrv_span_readflg_;
		}
		set {
			lrv_span_readflg_ = value;
		}
	}
	/// <summary>
	/// Keys 53 to 55 in setAVPDatabase. input_zerospan_readflg becomes true only when key 53 was
	/// present earlier in the same call as key 56.
	/// </summary>
	public FLP input_zero{
		get {
			return input_zero_;
		}
		set {
			input_zero_ = value;
		}
	}
	public FLP input_span{
		get {
			return input_span_;
		}
		set {
			input_span_ = value;
		}
	}
	public bool input_zerospan_readflg{
		get {
			return input_zerospan_readflg_;
		}
		set {
			input_zerospan_readflg_ = value;
		}
	}
	/// <summary>
	/// Keys 112 to 114 in setAVPDatabase. shut_lohi_readflg becomes true only if key 115, for
	/// shut_hi, arrives in the same call.
	/// </summary>
	public FLP shut_lo{
		get {
			return shut_lo_;
		}
		set {
			shut_lo_ = value;
		}
	}
	public FLP shut_hi{
		get {
			return shut_hi_;
		}
		set {
			shut_hi_ = value;
		}
	}
	public bool shut_lohi_readflg{
		get {
			return shut_lohi_readflg_;
		}
		set {
			shut_lohi_readflg_ = value;
		}
	}
	/// <summary>
	/// Keys 118 to 120 in setAVPDatabase; limit_hi follows at 121 to 123. Neither has a flag.
	/// </summary>
	public FLP limit_lo{
		get {
			return limit_lo_;
		}
		set {
			limit_lo_ = value;
		}
	}
	public FLP limit_hi{
		get {
			return limit_hi_;
		}
		set {
			limit_hi_ = value;
		}
	}
	/// <summary>
	/// setAVPDatabase reads p_a_action, flow_chara, valve_chara and control_conf from keys 144 to
	/// 147, one byte each.
	/// </summary>
	public byte p_a_action{
		get {
			return p_a_action_;
		}
		set {
			p_a_action_ = value;
		}
	}
	public byte flow_chara{
		get {
			return flow_chara_;
		}
		set {
			flow_chara_ = value;
		}
	}
	public byte valve_chara{
		get {
			return valve_chara_;
		}
		set {
			valve_chara_ = value;
		}
	}
	public byte control_conf{
		get {
			return control_conf_;
		}
		set {
			control_conf_ = value;
		}
	}
	/// <summary>
	/// The seven gain FLPs in setAVPDatabase sit three keys apart, from gpid_kp at 148 to gpid_gkd
	/// at 166. Each one raises its own readflg.
	/// </summary>
	public FLP gpid_kp{
		get {
			return gpid_kp_;
		}
		set {
			gpid_kp_ = value;
		}
	}
	public bool gpid_kp_readflg{
		get {
			return gpid_kp_readflg_;
		}
		set {
			gpid_kp_readflg_ = value;
		}
	}
	public FLP gpid_ti{
		get {
			return gpid_ti_;
		}
		set {
			gpid_ti_ = value;
		}
	}
	public bool gpid_ti_readflg{
		get {
			return gpid_ti_readflg_;
		}
		set {
			gpid_ti_readflg_ = value;
		}
	}
	public FLP gpid_kd{
		get {
			return gpid_kd_;
		}
		set {
			gpid_kd_ = value;
		}
	}
	public bool gpid_kd_readflg{
		get {
			return gpid_kd_readflg_;
		}
		set {
			gpid_kd_readflg_ = value;
		}
	}
	public FLP gpid_gpe{
		get {
			return gpid_gpe_;
		}
		set {
			gpid_gpe_ = value;
		}
	}
	public bool gpid_gpe_readflg{
		get {
			return gpid_gpe_readflg_;
		}
		set {
			gpid_gpe_readflg_ = value;
		}
	}
	public FLP gpid_gkp{
		get {
			return gpid_gkp_;
		}
		set {
			gpid_gkp_ = value;
		}
	}
	public bool gpid_gkp_readflg{
		get {
			return gpid_gkp_readflg_;
		}
		set {
			gpid_gkp_readflg_ = value;
		}
	}
	public FLP gpid_gti{
		get {
			return gpid_gti_;
		}
		set {
			gpid_gti_ = value;
		}
	}
	public bool gpid_gti_readflg{
		get {
			return gpid_gti_readflg_;
		}
		set {
			gpid_gti_readflg_ = value;
		}
	}
	public FLP gpid_gkd{
		get {
			return gpid_gkd_;
		}
		set {
			gpid_gkd_ = value;
		}
	}
	public bool gpid_gkd_readflg{
		get {
			return gpid_gkd_readflg_;
		}
		set {
			gpid_gkd_readflg_ = value;
		}
	}
	/// <summary>
	/// Keys 38 to 40 in setSCTDatabase, with status2_readflg. status3 follows at keys 41 to 43.
	/// </summary>
	public byte[] status2{
		get {
            return status2_;
		}
		set {
            status2_ = value;
		}
	}
	public byte[] status3{
		get {
			return status3_;
		}
		set {
			status3_ = value;
		}
	}
	/// <summary>
	/// The pp_ and pt_ items come only from setSCTDatabase. pp_tr is key 128. pp_ref and pp_elv are
	/// FLPs at 129 and 132, and the pt_ items start at 160. Each raises its own readflg.
	/// importSTEAMcubeDatabase copies a subset of them.
	/// </summary>
	public byte pp_tr{
		get {
			return pp_tr_;
		}
		set {
			pp_tr_ = value;
		}
	}
	public FLP pp_ref{
		get {
			return pp_ref_;
		}
		set {
			pp_ref_ = value;
		}
	}
	public FLP pp_elv{
		get {
			return pp_elv_;
		}
		set {
			pp_elv_ = value;
		}
	}
	public byte gas_type{
		get {
			return gas_type_;
		}
		set {
			gas_type_ = value;
		}
	}
	public FLP gas_para1{
		get {
			return gas_para1_;
		}
		set {
			gas_para1_ = value;
		}
	}
	public FLP gas_para2{
		get {
			return gas_para2_;
		}
		set {
			gas_para2_ = value;
		}
	}
	public FLP gas_para3{
		get {
			return gas_para3_;
		}
		set {
			gas_para3_ = value;
		}
	}
	public byte pt_sv{
		get {
			return pt_sv_;
		}
		set {
			pt_sv_ = value;
		}
	}
	public byte pt_ms{
		get {
			return pt_ms_;
		}
		set {
			pt_ms_ = value;
		}
	}
	public FLP pt_serial{
		get {
			return pt_serial_;
		}
		set {
			pt_serial_ = value;
		}
	}
	public byte pt_tr{
		get {
			return pt_tr_;
		}
		set {
			pt_tr_ = value;
		}
	}
	public FLP pt_ref{
		get {
			return pt_ref_;
		}
		set {
			pt_ref_ = value;
		}
	}
	public FLP pt_elv{
		get {
			return pt_elv_;
		}
		set {
			pt_elv_ = value;
		}
	}
	public byte pt_sn{
		get {
			return pt_sn_;
		}
		set {
			pt_sn_ = value;
		}
	}
	public FLP pp_srl{
		get {
			return pp_srl_;
		}
		set {
			pp_srl_ = value;
		}
	}
	public FLP pt_aux3{
		get {
			return pt_aux3_;
		}
		set {
			pt_aux3_ = value;
		}
	}
	public FLP pp_lrl{
		get {
			return pp_lrl_;
		}
		set {
			pp_lrl_ = value;
		}
	}
	public FLP pt_lrl{
		get {
			return pt_lrl_;
		}
		set {
			pt_lrl_ = value;
		}
	}
	public byte pp_unit{
		get {
			return pp_unit_;
		}
		set {
			pp_unit_ = value;
		}
	}
	public byte pt_unit{
		get {
			return pt_unit_;
		}
		set {
			pt_unit_ = value;
		}
	}
	public byte pp_cd{
		get {
			return pp_cd_;
		}
		set {
			pp_cd_ = value;
		}
	}
	public byte pt_cd{
		get {
			return pt_cd_;
		}
		set {
			pt_cd_ = value;
		}
	}
	public FLP pp_lrv{
		get {
			return pp_lrv_;
		}
		set {
			pp_lrv_ = value;
		}
	}
	public FLP pt_lrv{
		get {
			return pt_lrv_;
		}
		set {
			pt_lrv_ = value;
		}
	}
	public FLP pp_span{
		get {
			return pp_span_;
		}
		set {
			pp_span_ = value;
		}
	}
	public FLP pt_span{
		get {
			return pt_span_;
		}
		set {
			pt_span_ = value;
		}
	}
	public FLP pp_url{
		get {
			return pp_url_;
		}
		set {
			pp_url_ = value;
		}
	}
	public FLP pt_url{
		get {
			return pt_url_;
		}
		set {
			pt_url_ = value;
		}
	}
	/// <summary>
	/// No set method in this class reads volmass, m720stat or dp_unit. import copies them only on
	/// the deviceKind -1 path.
	/// </summary>
	public byte volmass{
		get {
			return volmass_;
		}
		set {
			volmass_ = value;
		}
	}
	public byte m720stat{
		get {
			return m720stat_;
		}
		set {
			m720stat_ = value;
		}
	}
	public byte dp_unit{
		get {
			return dp_unit_;
		}
		set {
			dp_unit_ = value;
		}
	}
	public bool status2_readflg{
		get {
			return status2_readflg_;
		}
		set {
			status2_readflg_ = value;
		}
	}
	public bool status3_readflg{
		get {
			return status3_readflg_;
		}
		set {
			status3_readflg_ = value;
		}
	}
	public bool pp_tr_readflg{
		get {
			return pp_tr_readflg_;
		}
		set {
			pp_tr_readflg_ = value;
		}
	}
	public bool pp_ref_readflg{
		get {
			return pp_ref_readflg_;
		}
		set {
			pp_ref_readflg_ = value;
		}
	}
	public bool pp_elv_readflg{
		get {
			return pp_elv_readflg_;
		}
		set {
			pp_elv_readflg_ = value;
		}
	}
	public bool gas_type_readflg{
		get {
			return gas_type_readflg_;
		}
		set {
			gas_type_readflg_ = value;
		}
	}
	public bool gas_para1_readflg{
		get {
			return gas_para1_readflg_;
		}
		set {
			gas_para1_readflg_ = value;
		}
	}
	public bool gas_para2_readflg{
		get {
			return gas_para2_readflg_;
		}
		set {
			gas_para2_readflg_ = value;
		}
	}
	public bool gas_para3_readflg{
		get {
			return gas_para3_readflg_;
		}
		set {
			gas_para3_readflg_ = value;
		}
	}
	public bool pt_sv_readflg{
		get {
			return pt_sv_readflg_;
		}
		set {
			pt_sv_readflg_ = value;
		}
	}
	public bool pt_ms_readflg{
		get {
			return pt_ms_readflg_;
		}
		set {
			pt_ms_readflg_ = value;
		}
	}
	public bool pt_serial_readflg{
		get {
			return pt_serial_readflg_;
		}
		set {
			pt_serial_readflg_ = value;
		}
	}
	public bool pt_tr_readflg{
		get {
			return pt_tr_readflg_;
		}
		set {
			pt_tr_readflg_ = value;
		}
	}
	public bool pt_ref_readflg{
		get {
			return pt_ref_readflg_;
		}
		set {
			pt_ref_readflg_ = value;
		}
	}
	public bool pt_elv_readflg{
		get {
			return pt_elv_readflg_;
		}
		set {
			pt_elv_readflg_ = value;
		}
	}
	public bool pt_sn_readflg{
		get {
			return pt_sn_readflg_;
		}
		set {
			pt_sn_readflg_ = value;
		}
	}
	public bool pp_srl_readflg{
		get {
			return pp_srl_readflg_;
		}
		set {
			pp_srl_readflg_ = value;
		}
	}
	public bool pt_aux3_readflg{
		get {
			return pt_aux3_readflg_;
		}
		set {
			pt_aux3_readflg_ = value;
		}
	}
	public bool pp_lrl_readflg{
		get {
			return pp_lrl_readflg_;
		}
		set {
			pp_lrl_readflg_ = value;
		}
	}
	public bool pt_lrl_readflg{
		get {
			return pt_lrl_readflg_;
		}
		set {
			pt_lrl_readflg_ = value;
		}
	}
	public bool pp_unit_readflg{
		get {
			return pp_unit_readflg_;
		}
		set {
			pp_unit_readflg_ = value;
		}
	}
	public bool pt_unit_readflg{
		get {
			return pt_unit_readflg_;
		}
		set {
			pt_unit_readflg_ = value;
		}
	}
	public bool pp_cd_readflg{
		get {
			return pp_cd_readflg_;
		}
		set {
			pp_cd_readflg_ = value;
		}
	}
	public bool pt_cd_readflg{
		get {
			return pt_cd_readflg_;
		}
		set {
			pt_cd_readflg_ = value;
		}
	}
	public bool pp_lrv_readflg{
		get {
			return pp_lrv_readflg_;
		}
		set {
			pp_lrv_readflg_ = value;
		}
	}
	public bool pt_lrv_readflg{
		get {
			return pt_lrv_readflg_;
		}
		set {
			pt_lrv_readflg_ = value;
		}
	}
	public bool pp_span_readflg{
		get {
			return pp_span_readflg_;
		}
		set {
			pp_span_readflg_ = value;
		}
	}
	public bool pt_span_readflg{
		get {
			return pt_span_readflg_;
		}
		set {
			pt_span_readflg_ = value;
		}
	}
	public bool pp_url_readflg{
		get {
			return pp_url_readflg_;
		}
		set {
			pp_url_readflg_ = value;
		}
	}
	public bool pt_url_readflg{
		get {
			return pt_url_readflg_;
		}
		set {
			pt_url_readflg_ = value;
		}
	}
	public bool volmass_readflg{
		get {
			return volmass_readflg_;
		}
		set {
			volmass_readflg_ = value;
		}
	}
	public bool m720stat_readflg{
		get {
			return m720stat_readflg_;
		}
		set {
			m720stat_readflg_ = value;
		}
	}
	public bool dp_unit_readflg{
		get {
			return dp_unit_readflg_;
		}
		set {
			dp_unit_readflg_ = value;
		}
	}
	/// <summary>
	/// Keys 25 to 27 in setMAGNEWDatabase, with sv_readflg. In the other families that key holds eu
	/// and the start of eulo.
	/// </summary>
	public FLP sv{
		get {
			return sv_;
		}
		set {
			sv_ = value;
		}
	}
	/// <summary>
	/// Keys 149 to 151 in setMAGNEWDatabase, with span2_readflg.
	/// </summary>
	public FLP span2{
		get {
			return span2_;
		}
		set {
			span2_ = value;
		}
	}
	/// <summary>
	/// Single bytes at keys 112 and 113 in setMAGNEWDatabase. io_range and hw_conf follow at keys
	/// 114 and 115.
	/// </summary>
	public byte hi_limit2{
		get {
			return hi_limit2_;
		}
		set {
			hi_limit2_ = value;
		}
	}
	public byte lo_limit2{
		get {
			return lo_limit2_;
		}
		set {
			lo_limit2_ = value;
		}
	}
	public byte io_range{
		get {
			return io_range_;
		}
		set {
			io_range_ = value;
		}
	}
	public byte hw_conf{
		get {
			return hw_conf_;
		}
		set {
			hw_conf_ = value;
		}
	}
	/// <summary>
	/// Eight bytes from key 116 in setMAGNEWDatabase. ex_totalizer (2 bytes from 124), ex_pr_cnt (2
	/// from 126) and total_restart (5 from 128) follow directly after it.
	/// </summary>
	public byte[] err_hist{
		get {
			return err_hist_;
		}
		set {
			err_hist_ = value;
		}
	}
	public byte[] ex_totalizer{
		get {
			return ex_totalizer_;
		}
		set {
			ex_totalizer_ = value;
		}
	}
	public byte[] ex_pr_cnt{
		get {
			return ex_pr_cnt_;
		}
		set {
			ex_pr_cnt_ = value;
		}
	}
	public byte[] total_restart{
		get {
			return total_restart_;
		}
		set {
			total_restart_ = value;
		}
	}
	/// <summary>
	/// A single byte at key 144 in setMAGNEWDatabase. unit is the byte at key 145.
	/// </summary>
	public byte dio_status{
		get {
			return dio_status_;
		}
		set {
			dio_status_ = value;
		}
	}
	public byte unit{
		get {
			return unit_;
		}
		set {
			unit_ = value;
		}
	}
	/// <summary>
	/// Three bytes from key 152 in setMAGNEWDatabase. pr_cnt takes three from 155 and pulse_conf
	/// six from 158.
	/// </summary>
	public byte[] func_set{
		get {
			return func_set_;
		}
		set {
			func_set_ = value;
		}
	}
	public byte[] pr_cnt{
		get {
			return pr_cnt_;
		}
		set {
			pr_cnt_ = value;
		}
	}
	public byte[] pulse_conf{
		get {
			return pulse_conf_;
		}
		set {
			pulse_conf_ = value;
		}
	}
	/// <summary>
	/// An FLP at keys 164 to 166 in setMAGNEWDatabase. totalizer2 is a separate three-byte array at
	/// 167 to 169, not a second FLP.
	/// </summary>
	public FLP totalizer1{
		get {
			return totalizer1_;
		}
		set {
			totalizer1_ = value;
		}
	}
	public byte[] totalizer2{
		get {
			return totalizer2_;
		}
		set {
			totalizer2_ = value;
		}
	}
	/// <summary>
	/// Four bytes from key 170 in setMAGNEWDatabase. detector takes five bytes from 174 and
	/// alarm_conf five from 179.
	/// </summary>
	public byte[] pulse_output{
		get {
			return pulse_output_;
		}
		set {
			pulse_output_ = value;
		}
	}
	public byte[] detector{
		get {
			return detector_;
		}
		set {
			detector_ = value;
		}
	}
	public byte[] alarm_conf{
		get {
			return alarm_conf_;
		}
		set {
			alarm_conf_ = value;
		}
	}
	/// <summary>
	/// A single byte at key 184 in setMAGNEWDatabase. sg, coef, real_pulse_width and real_damp are
	/// FLPs at keys 185, 189, 192 and 195, and p_eu is the byte at 188.
	/// </summary>
	public byte fs_dir{
		get {
			return fs_dir_;
		}
		set {
			fs_dir_ = value;
		}
	}
	public FLP sg{
		get {
			return sg_;
		}
		set {
			sg_ = value;
		}
	}
	public byte p_eu{
		get {
			return p_eu_;
		}
		set {
			p_eu_ = value;
		}
	}
	public FLP coef{
		get {
			return coef_;
		}
		set {
			coef_ = value;
		}
	}
	public FLP real_pulse_width{
		get {
			return real_pulse_width_;
		}
		set {
			real_pulse_width_ = value;
		}
	}
	public FLP real_damp{
		get {
			return real_damp_;
		}
		set {
			real_damp_ = value;
		}
	}
	/// <summary>
	/// No set method in this class fills dio_func through detector_product. import copies them with
	/// their flags on the -1 and MAGNEW paths.
	/// </summary>
	public byte dio_func{
		get {
			return dio_func_;
		}
		set {
			dio_func_ = value;
		}
	}
	public byte cur_output_mode{
		get {
			return cur_output_mode_;
		}
		set {
			cur_output_mode_ = value;
		}
	}
	public byte sensitivity{
		get {
			return sensitivity_;
		}
		set {
			sensitivity_ = value;
		}
	}
	public byte pulse_weight_unit{
		get {
			return pulse_weight_unit_;
		}
		set {
			pulse_weight_unit_ = value;
		}
	}
	public byte[] pulse_weight_value{
		get {
			return pulse_weight_value_;
		}
		set {
			pulse_weight_value_ = value;
		}
	}
	public byte range_unit{
		get {
			return range_unit_;
		}
		set {
			range_unit_ = value;
		}
	}
	public byte[] range1{
		get {
			return range1_;
		}
		set {
			range1_ = value;
		}
	}
	public byte[] range2{
		get {
			return range2_;
		}
		set {
			range2_ = value;
		}
	}
	public byte[] spike_cut{
		get {
			return spike_cut_;
		}
		set {
			spike_cut_ = value;
		}
	}
	public byte[] average{
		get {
			return average_;
		}
		set {
			average_ = value;
		}
	}
	public byte[] decimal_point{
		get {
			return decimal_point_;
		}
		set {
			decimal_point_ = value;
		}
	}
	public byte[] ex_calib_val{
		get {
			return ex_calib_val_;
		}
		set {
			ex_calib_val_ = value;
		}
	}
	public byte[] hhll_alarm{
		get {
			return hhll_alarm_;
		}
		set {
			hhll_alarm_ = value;
		}
	}
	public byte[] spclmode{
		get {
			return spclmode_;
		}
		set {
			spclmode_ = value;
		}
	}
	public byte[] preset_val{
		get {
			return preset_val_;
		}
		set {
			preset_val_ = value;
		}
	}
	public byte[] converter_time{
		get {
			return converter_time_;
		}
		set {
			converter_time_ = value;
		}
	}
	public byte[] converter_product{
		get {
			return converter_product_;
		}
		set {
			converter_product_ = value;
		}
	}
	public byte[] detector_time{
		get {
			return detector_time_;
		}
		set {
			detector_time_ = value;
		}
	}
	public byte[] detector_product{
		get {
			return detector_product_;
		}
		set {
			detector_product_ = value;
		}
	}
	public bool sv_readflg{
		get {
			return sv_readflg_;
		}
		set {
			sv_readflg_ = value;
		}
	}
	public bool span2_readflg{
		get {
			return span2_readflg_;
		}
		set {
			span2_readflg_ = value;
		}
	}
	public bool hi_limit2_readflg{
		get {
			return hi_limit2_readflg_;
		}
		set {
			hi_limit2_readflg_ = value;
		}
	}
	public bool lo_limit2_readflg{
		get {
			return lo_limit2_readflg_;
		}
		set {
			lo_limit2_readflg_ = value;
		}
	}
	public bool io_range_readflg{
		get {
			return io_range_readflg_;
		}
		set {
			io_range_readflg_ = value;
		}
	}
	public bool hw_conf_readflg{
		get {
			return hw_conf_readflg_;
		}
		set {
			hw_conf_readflg_ = value;
		}
	}
	public bool err_hist_readflg{
		get {
			return err_hist_readflg_;
		}
		set {
			err_hist_readflg_ = value;
		}
	}
	public bool ex_totalizer_readflg{
		get {
			return ex_totalizer_readflg_;
		}
		set {
			ex_totalizer_readflg_ = value;
		}
	}
	public bool ex_pr_cnt_readflg{
		get {
			return ex_pr_cnt_readflg_;
		}
		set {
			ex_pr_cnt_readflg_ = value;
		}
	}
	public bool total_restart_readflg{
		get {
			return total_restart_readflg_;
		}
		set {
			total_restart_readflg_ = value;
		}
	}
	public bool dio_status_readflg{
		get {
			return dio_status_readflg_;
		}
		set {
			dio_status_readflg_ = value;
		}
	}
	public bool unit_readflg{
		get {
			return unit_readflg_;
		}
		set {
			unit_readflg_ = value;
		}
	}
	public bool func_set_readflg{
		get {
			return func_set_readflg_;
		}
		set {
			func_set_readflg_ = value;
		}
	}
	public bool pr_cnt_readflg{
		get {
			return pr_cnt_readflg_;
		}
		set {
			pr_cnt_readflg_ = value;
		}
	}
	public bool pulse_conf_readflg{
		get {
			return pulse_conf_readflg_;
		}
		set {
			pulse_conf_readflg_ = value;
		}
	}
	public bool totalizer1_readflg{
		get {
			return totalizer1_readflg_;
		}
		set {
			totalizer1_readflg_ = value;
		}
	}
	public bool totalizer2_readflg{
		get {
			return totalizer2_readflg_;
		}
		set {
			totalizer2_readflg_ = value;
		}
	}
	public bool pulse_output_readflg{
		get {
			return pulse_output_readflg_;
		}
		set {
			pulse_output_readflg_ = value;
		}
	}
	public bool detector_readflg{
		get {
			return detector_readflg_;
		}
		set {
			detector_readflg_ = value;
		}
	}
	public bool alarm_conf_readflg{
		get {
			return alarm_conf_readflg_;
		}
		set {
			alarm_conf_readflg_ = value;
		}
	}
	public bool fs_dir_readflg{
		get {
			return fs_dir_readflg_;
		}
		set {
			fs_dir_readflg_ = value;
		}
	}
	public bool sg_readflg{
		get {
			return sg_readflg_;
		}
		set {
			sg_readflg_ = value;
		}
	}
	public bool p_eu_readflg{
		get {
			return p_eu_readflg_;
		}
		set {
			p_eu_readflg_ = value;
		}
	}
	public bool coef_readflg{
		get {
			return coef_readflg_;
		}
		set {
			coef_readflg_ = value;
		}
	}
	public bool real_pulse_width_readflg{
		get {
			return real_pulse_width_readflg_;
		}
		set {
			real_pulse_width_readflg_ = value;
		}
	}
	public bool real_damp_readflg{
		get {
			return real_damp_readflg_;
		}
		set {
			real_damp_readflg_ = value;
		}
	}
	public bool dio_func_readflg{
		get {
			return dio_func_readflg_;
		}
		set {
			dio_func_readflg_ = value;
		}
	}
	public bool cur_output_mode_readflg{
        get
        {
			return cur_output_mode_readflg_;
		}
		set {
			cur_output_mode_readflg_ = value;
		}
	}
	public bool sensitivity_readflg{
		get {
			return sensitivity_readflg_;
		}
		set {
			sensitivity_readflg_ = value;
		}
	}
	public bool pulse_weight_unit_readflg{
		get {
			return pulse_weight_unit_readflg_;
		}
		set {
			pulse_weight_unit_readflg_ = value;
		}
	}
	public bool pulse_weight_value_readflg{
		get {
			return pulse_weight_value_readflg_;
		}
		set {
			pulse_weight_value_readflg_ = value;
		}
	}
	public bool range_unit_readflg{
		get {
			return range_unit_readflg_;
		}
		set {
			range_unit_readflg_ = value;
		}
	}
	public bool range1_readflg{
		get {
			return range1_readflg_;
		}
		set {
			range1_readflg_ = value;
		}
	}
	public bool range2_readflg{
		get {
			return range2_readflg_;
		}
		set {
			range2_readflg_ = value;
		}
	}
	public bool spike_cut_readflg{
		get {
			return spike_cut_readflg_;
		}
		set {
			spike_cut_readflg_ = value;
		}
	}
	public bool average_readflg{
		get {
			return average_readflg_;
		}
		set {
			average_readflg_ = value;
		}
	}
	public bool decimal_point_readflg{
		get {
			return decimal_point_readflg_;
		}
		set {
			decimal_point_readflg_ = value;
		}
	}
	public bool ex_calib_val_readflg{
		get {
			return ex_calib_val_readflg_;
		}
		set {
			ex_calib_val_readflg_ = value;
		}
	}
	public bool hhll_alarm_readflg{
		get {
			return hhll_alarm_readflg_;
		}
		set {
			hhll_alarm_readflg_ = value;
		}
	}
	public bool spclmode_readflg{
		get {
			return spclmode_readflg_;
		}
		set {
			spclmode_readflg_ = value;
		}
	}
	public bool preset_val_readflg{
		get {
			return preset_val_readflg_;
		}
		set {
			preset_val_readflg_ = value;
		}
	}
	public bool converter_time_readflg{
		get {
			return converter_time_readflg_;
		}
		set {
			converter_time_readflg_ = value;
		}
	}
	public bool converter_product_readflg{
		get {
			return converter_product_readflg_;
		}
		set {
			converter_product_readflg_ = value;
		}
	}
	public bool detector_time_readflg{
		get {
			return detector_time_readflg_;
		}
		set {
			detector_time_readflg_ = value;
		}
	}
	public bool detector_product_readflg{
		get {
			return detector_product_readflg_;
		}
		set {
			detector_product_readflg_ = value;
		}
	}
	/// <summary>
	/// The meter, alarm, contact, speed, revision, wp and namur items are copied only on the -1 and
	/// GTX paths of import. Several values share one flag, for example meter_config_readflg for
	/// meter_mod through meter_idx.
	/// </summary>
	public byte meter_mod{
		get {
			return meter_mod_;
		}
		set {
			meter_mod_ = value;
		}
	}
	public byte meter_sqr{
		get {
			return meter_sqr_;
		}
		set {
			meter_sqr_ = value;
		}
	}
	public byte meter_eu{
		get {
			return meter_eu_;
		}
		set {
			meter_eu_ = value;
		}
	}
	public FLP meter_eulo{
		get {
			return meter_eulo_;
		}
		set {
			meter_eulo_ = value;
		}
	}
	public FLP meter_euhi{
		get {
			return meter_euhi_;
		}
		set {
			meter_euhi_ = value;
		}
	}
	public byte meter_idx{
		get {
			return meter_idx_;
		}
		set {
			meter_idx_ = value;
		}
	}
	public byte[] meter_usrunit{
		get {
			return meter_usrunit_;
		}
		set {
			meter_usrunit_ = value;
		}
	}
	public byte meter_realunit{
		get {
			return meter_realunit_;
		}
		set {
			meter_realunit_ = value;
		}
	}
	public byte alm_pcnf{
		get {
			return alm_pcnf_;
		}
		set {
			alm_pcnf_ = value;
		}
	}
	public FLP alm_pvlo{
		get {
			return alm_pvlo_;
		}
		set {
			alm_pvlo_ = value;
		}
	}
	public FLP alm_pvhi{
		get {
			return alm_pvhi_;
		}
		set {
			alm_pvhi_ = value;
		}
	}
	public byte alm_tcnf{
		get {
			return alm_tcnf_;
		}
		set {
			alm_tcnf_ = value;
		}
	}
	public FLP alm_tmplo{
		get {
			return alm_tmplo_;
		}
		set {
			alm_tmplo_ = value;
		}
	}
	public FLP alm_tmphi{
		get {
			return alm_tmphi_;
		}
		set {
			alm_tmphi_ = value;
		}
	}
	public byte con_co{
		get {
			return con_co_;
		}
		set {
			con_co_ = value;
		}
	}
	public byte con_alm{
		get {
			return con_alm_;
		}
		set {
			con_alm_ = value;
		}
	}
	public byte speed_mod{
		get {
			return speed_mod_;
		}
		set {
			speed_mod_ = value;
		}
	}
	public byte sw_rev{
		get {
			return sw_rev_;
		}
		set {
			sw_rev_ = value;
		}
	}
	public byte wp{
		get {
			return wp_;
		}
		set {
			wp_ = value;
		}
	}
	public byte[] namur{
		get {
			return namur_;
		}
		set {
			namur_ = value;
		}
	}
	/// <summary>
	/// One flag for the whole meter configuration group, from meter_mod to meter_idx. import copies
	/// it alongside those six values.
	/// </summary>
	public bool meter_config_readflg{
		get {
			return meter_config_readflg_;
		}
		set {
			meter_config_readflg_ = value;
		}
	}
	public bool user_define_unit_strings_readflg{
		get {
			return user_define_unit_strings_readflg_;
		}
		set {
			user_define_unit_strings_readflg_ = value;
		}
	}
	public bool real_pressure_unit_readflg{
		get {
			return real_pressure_unit_readflg_;
		}
		set {
			real_pressure_unit_readflg_ = value;
		}
	}
	public bool alarm_config_readflg{
		get {
			return alarm_config_readflg_;
		}
		set {
			alarm_config_readflg_ = value;
		}
	}
	public bool contact_output_config_readflg{
		get {
			return contact_output_config_readflg_;
		}
		set {
			contact_output_config_readflg_ = value;
		}
	}
	public bool high_speed_mode_config_readflg{
		get {
			return high_speed_mode_config_readflg_;
		}
		set {
			high_speed_mode_config_readflg_ = value;
		}
	}
	public bool sw_revision_readflg{
		get {
			return sw_revision_readflg_;
		}
		set {
			sw_revision_readflg_ = value;
		}
	}
	public bool wp_readflg{
		get {
			return wp_readflg_;
		}
		set {
			wp_readflg_ = value;
		}
	}
	public bool namur_readflg{
		get {
			return namur_readflg_;
		}
		set {
			namur_readflg_ = value;
		}
	}
	/// <summary>
	/// The SLX items from coef_mt to slx_mode are copied with their own readflgs on the -1 and SLX
	/// paths of import. No set method in this class reads them.
	/// </summary>
	public FLP coef_mt{
		get {
			return coef_mt_;
		}
		set {
			coef_mt_ = value;
		}
	}
	public FLP coef_tq{
		get {
			return coef_tq_;
		}
		set {
			coef_tq_ = value;
		}
	}
	public byte disp_type{
		get {
			return disp_type_;
		}
		set {
			disp_type_ = value;
		}
	}
	public FLP disp_euhi{
		get {
			return disp_euhi_;
		}
		set {
			disp_euhi_ = value;
		}
	}
	public FLP disp_eulo{
		get {
			return disp_eulo_;
		}
		set {
			disp_eulo_ = value;
		}
	}
	public byte fs_dir_slx{
		get {
			return fs_dir_slx_;
		}
		set {
			fs_dir_slx_ = value;
		}
	}
	public FLP gravity{
		get {
			return gravity_;
		}
		set {
			gravity_ = value;
		}
	}
	public FLP sens_lo{
		get {
			return sens_lo_;
		}
		set {
			sens_lo_ = value;
		}
	}
	public FLP sens_sp{
		get {
			return sens_sp_;
		}
		set {
			sens_sp_ = value;
		}
	}
	public FLP offset{
		get {
			return offset_;
		}
		set {
			offset_ = value;
		}
	}
	public byte slx_mode{
		get {
			return slx_mode_;
		}
		set {
			slx_mode_ = value;
		}
	}
	public bool coef_mt_readflg{
		get {
			return coef_mt_readflg_;
		}
		set {
			coef_mt_readflg_ = value;
		}
	}
	public bool coef_tq_readflg{
		get {
			return coef_tq_readflg_;
		}
		set {
			coef_tq_readflg_ = value;
		}
	}
	public bool disp_type_readflg{
		get {
			return disp_type_readflg_;
		}
		set {
			disp_type_readflg_ = value;
		}
	}
	public bool disp_euhi_readflg{
		get {
			return disp_euhi_readflg_;
		}
		set {
			disp_euhi_readflg_ = value;
		}
	}
	public bool disp_eulo_readflg{
		get {
			return disp_eulo_readflg_;
		}
		set {
			disp_eulo_readflg_ = value;
		}
	}
	public bool fs_dir_slx_readflg{
		get {
			return fs_dir_slx_readflg_;
		}
		set {
			fs_dir_slx_readflg_ = value;
		}
	}
	public bool gravity_readflg{
		get {
			return gravity_readflg_;
		}
		set {
			gravity_readflg_ = value;
		}
	}
	public bool sens_lo_readflg{
		get {
			return sens_lo_readflg_;
		}
		set {
			sens_lo_readflg_ = value;
		}
	}
	public bool sens_sp_readflg{
		get {
			return sens_sp_readflg_;
		}
		set {
			sens_sp_readflg_ = value;
		}
	}
	public bool offset_readflg{
		get {
			return offset_readflg_;
		}
		set {
			offset_readflg_ = value;
		}
	}
	public bool slx_mode_readflg{
		get {
			return slx_mode_readflg_;
		}
		set {
			slx_mode_readflg_ = value;
		}
	}

	/// <summary>
	/// The STEAMcube items from here on use flags ending in "reading" instead of "readflg". import
	/// copies them on the -1 and STEAMcube paths.
	/// </summary>
	public byte flow_total_unit {
		get { return flow_total_unit_; }
		set { flow_total_unit_ = value; }
	}

	public byte flow_value_unit {
		get { return flow_value_unit_; }
		set { flow_value_unit_ = value; }
	}

	public FLP feulo {
		get { return feulo_; }
		set { feulo_ = value; }
	}

	public FLP feuhi {
		get { return feuhi_; }
		set { feuhi_ = value; }
	}

	public byte peu {
		get { return peu_; }
		set { peu_ = value; }
	}

	public FLP pulse_weight {
		get { return pulse_weight_; }
		set { pulse_weight_ = value; }
	}

	public FLP pulse_width {
		get { return pulse_width_; }
		set { pulse_width_ = value; }
	}

	public byte temp_correct {
		get { return temp_correct_; }
		set { temp_correct_ = value; }
	}

	/// <summary>
	/// Its backing field has no initializer, so it stays null until this setter or import assigns
	/// an array.
	/// </summary>
	public byte[] steamcube_exp_trn_type {
		get { return steamcube_exp_trn_type_; }
		set { steamcube_exp_trn_type_ = value; }
	}

	public byte analog_output {
		get { return analog_output_; }
		set { analog_output_ = value; }
	}

	public byte[] steamcube_detector {
		get { return steamcube_detector_; }
		set { steamcube_detector_ = value; }
	}

	public byte[] dp_cut {
		get { return dp_cut_; }
		set { dp_cut_ = value; }
	}

	/// <summary>
	/// Its backing field is the only FLP field without an initializer, so the getter returns null
	/// until a value is assigned.
	/// </summary>
	public FLP steamcube_height {
		get { return steamcube_height_; }
		set { steamcube_height_ = value; }
	}

	public byte[] disp_lcd {
		get { return disp_lcd_; }
		set { disp_lcd_ = value; }
	}

	public byte pulse_bo {
		get { return pulse_bo_; }
		set { pulse_bo_ = value; }
	}

	public byte[] lowflow_cut {
		get { return lowflow_cut_; }
		set { lowflow_cut_ = value; }
	}

	public FLP temp_correct_value {
		get { return temp_correct_value_; }
		set { temp_correct_value_ = value; }
	}

	/// <summary>
	/// Neither import path copies this flag, nor the reading flags of feulo, feuhi, peu,
	/// pulse_weight, pulse_width and temp_correct. The target instance keeps its own values for
	/// them.
	/// </summary>
	public bool flow_total_unit_reading {
		get { return flow_total_unit_reading_; }
		set { flow_total_unit_reading_ = value; }
	}

	public bool flow_value_unit_reading {
		get { return flow_value_unit_reading_; }
		set { flow_value_unit_reading_ = value; }
	}

	public bool feulo_reading {
		get { return feulo_reading_; }
		set { feulo_reading_ = value; }
	}

	public bool feuhi_reading {
		get { return feuhi_reading_; }
		set { feuhi_reading_ = value; }
	}

	public bool peu_reading {
		get { return peu_reading_; }
		set { peu_reading_ = value; }
	}

	public bool pulse_weight_reading {
		get { return pulse_weight_reading_; }
		set { pulse_weight_reading_ = value; }
	}

	public bool pulse_width_reading {
		get { return pulse_width_reading_; }
		set { pulse_width_reading_ = value; }
	}

	public bool temp_correct_reading {
		get { return temp_correct_reading_; }
		set { temp_correct_reading_ = value; }
	}

	public bool steamcube_exp_trn_type_reading {
		get { return steamcube_exp_trn_type_reading_; }
		set { steamcube_exp_trn_type_reading_ = value; }
	}

	public bool analog_output_reading {
		get { return analog_output_reading_; }
		set { analog_output_reading_ = value; }
	}

	public bool steamcube_detector_reading {
		get { return steamcube_detector_reading_; }
		set { steamcube_detector_reading_ = value; }
	}

	public bool dp_cut_reading {
		get { return dp_cut_reading_; }
		set { dp_cut_reading_ = value; }
	}

	public bool steamcube_height_reading {
		get { return steamcube_height_reading_; }
		set { steamcube_height_reading_ = value; }
	}

	public bool disp_lcd_reading {
		get { return disp_lcd_reading_; }
		set { disp_lcd_reading_ = value; }
	}

	public bool pulse_bo_reading {
		get { return pulse_bo_reading_; }
		set { pulse_bo_reading_ = value; }
	}

	public bool lowflow_cut_reading {
		get { return lowflow_cut_reading_; }
		set { lowflow_cut_reading_ = value; }
	}

	public bool temp_correct_value_reading {
		get { return temp_correct_value_reading_; }
		set { temp_correct_value_reading_ = value; }
	}

	protected byte itemcnt_;

	/// <summary>
	/// Null until setDatabase, deserialize, import or the id property assigns it. serialize writes
	/// it as the first entry.
	/// </summary>
	protected string id_;
	/// <summary>
	/// Each FLP field starts as its own instance, so the set methods can assign exp and mant in
	/// place without creating an object first.
	/// </summary>
	protected FLP lrv_ = new FLP();
	protected FLP span_ = new FLP();
	protected byte conf_damp_;
	protected byte sw_ver_;
	protected byte mx_;
	protected byte manu_location_;
	protected string serial_no_;
	protected byte type_range_;
	/// <summary>
	/// Three-element arrays match the loops that fill status, status2 and status3 from keys 22, 38
	/// and 41.
	/// </summary>
	protected byte[] status_	= new byte[3];
	protected byte eu_;
	protected bool eu_readflg_ = false;
	protected FLP eulo_ = new FLP();
	protected FLP eyhi_ = new FLP();
	protected byte de_conf1_;
	protected byte de_conf2_;
	protected byte de_conf3_;
	protected byte de_conf4_;
	protected byte de_conf5_;
	protected byte exp_trn_type_;
	protected byte ft_;
	protected byte ut_;
	protected bool ut_readflg_ = false;
	protected FLP url_ = new FLP();
	protected FLP aux1_ = new FLP();
	protected FLP aux2_ = new FLP();
	protected byte sn_;
	protected byte mt_;
	protected FLP height_ = new FLP();
	protected byte lfcm_;
	protected bool lfcm_readflg_ = false;
	protected FLP lfcv_ = new FLP();
	/// <summary>
	/// Four 0xff bytes that remain until a family method reads key 71. The array length matches
	/// that four-byte loop.
	/// </summary>
	protected byte[] lfc_aux_value_	= {0xff,0xff,0xff,0xff};
	/// <summary>
	/// Eight bytes each, matching the eight-iteration loops for keys 80, 88, 96 and 104.
	/// </summary>
	protected byte[] scratch1_		= new byte[8];
	protected byte[] scratch2_		= new byte[8];
	protected byte[] scratch3_		= new byte[8];
	protected byte[] scratch4_		= new byte[8];
	protected bool scratch1_readflg_ = false;
	protected bool scratch2_readflg_ = false;
	protected bool scratch3_readflg_ = false;
	protected bool scratch4_readflg_ = false;
	protected FLP pv1damping_ = new FLP();
	protected FLP pv1_spn2_ = new FLP();
	protected byte gs_;
	protected byte cs_;
	protected FLP pv_highest_= new FLP();
	protected FLP pv_lowest_= new FLP();
	protected FLP ecjt_ = new FLP();
	protected FLP output_limit_lo_ = new FLP();
	protected FLP output_limit_hi_ = new FLP();
	protected bool output_limit_readflg_ = false;
	protected bool de_conf_readflg_ = false;
	protected bool lrv_span_readflg_ = false;
	protected bool type_range_readflg_ = false;

	protected FLP input_zero_ = new FLP();
	protected FLP input_span_ = new FLP();
	protected FLP shut_lo_ = new FLP();
	protected FLP shut_hi_ = new FLP();
	protected FLP limit_lo_ = new FLP();
	protected FLP limit_hi_ = new FLP();
	protected byte p_a_action_;
	protected byte flow_chara_;
	protected byte valve_chara_;
	protected byte control_conf_;
	protected FLP gpid_kp_ = new FLP();
	protected FLP gpid_ti_ = new FLP();
	protected FLP gpid_kd_ = new FLP();
	protected FLP gpid_gpe_ = new FLP();
	protected FLP gpid_gkp_ = new FLP();
	protected FLP gpid_gti_ = new FLP();
	protected FLP gpid_gkd_ = new FLP();
	protected bool gpid_kp_readflg_ = false;
	protected bool gpid_ti_readflg_ = false;
	protected bool gpid_kd_readflg_ = false;
	protected bool gpid_gpe_readflg_ = false;
	protected bool gpid_gkp_readflg_ = false;
	protected bool gpid_gti_readflg_ = false;
	protected bool gpid_gkd_readflg_ = false;

	protected bool shut_lohi_readflg_ = false;
	protected bool input_zerospan_readflg_ = false;

	protected byte[] status2_ = new byte[3];

	protected byte[] status3_ = new byte[3];

	protected byte pp_tr_;
	protected byte gas_type_;
	protected byte pt_sv_;
	protected byte pt_ms_;
	protected byte pt_tr_;
	protected byte pt_sn_;
	protected byte pp_unit_;
	protected byte pt_unit_;
	protected byte pp_cd_;
	protected byte pt_cd_;
	protected byte volmass_;
	protected byte m720stat_;
	protected byte dp_unit_;
	protected FLP pp_ref_ = new FLP();
	protected FLP pp_elv_ = new FLP();
	protected FLP gas_para1_ = new FLP();
	protected FLP gas_para2_ = new FLP();
	protected FLP gas_para3_ = new FLP();
	protected FLP pt_serial_ = new FLP();
	protected FLP pt_ref_ = new FLP();
	protected FLP pt_elv_ = new FLP();
	protected FLP pp_srl_ = new FLP();
	protected FLP pt_aux3_ = new FLP();
	protected FLP pp_lrl_ = new FLP();
	protected FLP pt_lrl_ = new FLP();
	protected FLP pp_lrv_ = new FLP();
	protected FLP pt_lrv_ = new FLP();
	protected FLP pp_span_ = new FLP();
	protected FLP pt_span_ = new FLP();
	protected FLP pp_url_ = new FLP();
	protected FLP pt_url_ = new FLP();

	protected bool status2_readflg_ = false;
	protected bool status3_readflg_ = false;
	protected bool pp_tr_readflg_ = false;
	protected bool pp_ref_readflg_ = false;
	protected bool pp_elv_readflg_ = false;
	protected bool gas_type_readflg_ = false;
	protected bool gas_para1_readflg_ = false;
	protected bool gas_para2_readflg_ = false;
	protected bool gas_para3_readflg_ = false;
	protected bool pt_sv_readflg_ = false;
	protected bool pt_ms_readflg_ = false;
	protected bool pt_serial_readflg_ = false;
	protected bool pt_tr_readflg_ = false;
	protected bool pt_ref_readflg_ = false;
	protected bool pt_elv_readflg_ = false;
	protected bool pt_sn_readflg_ = false;
	protected bool pp_srl_readflg_ = false;
	protected bool pt_aux3_readflg_ = false;
	protected bool pp_lrl_readflg_ = false;
	protected bool pt_lrl_readflg_ = false;
	protected bool pp_unit_readflg_ = false;
	protected bool pt_unit_readflg_ = false;
	protected bool pp_cd_readflg_ = false;
	protected bool pt_cd_readflg_ = false;
	protected bool pp_lrv_readflg_ = false;
	protected bool pt_lrv_readflg_ = false;
	protected bool pp_span_readflg_ = false;
	protected bool pt_span_readflg_ = false;
	protected bool pp_url_readflg_ = false;
	protected bool pt_url_readflg_ = false;
	protected bool volmass_readflg_ = false;
	protected bool m720stat_readflg_ = false;
	protected bool dp_unit_readflg_ = false;

	protected FLP sv_ = new FLP();
	protected FLP span2_ = new FLP();
	protected byte hi_limit2_;
	protected byte lo_limit2_;
	protected byte io_range_;
	protected byte hw_conf_;
	protected byte dio_status_;
	protected byte unit_;
	protected byte fs_dir_;
	protected byte p_eu_;
	protected byte dio_func_;
	protected byte cur_output_mode_;
	protected byte sensitivity_;
	protected byte pulse_weight_unit_;
	protected byte range_unit_;
	/// <summary>
	/// These lengths equal the loop counts in setMAGNEWDatabase: 8, 2, 2, 5, 3, 3, 6, 3, 4, 5 and 5
	/// bytes, from err_hist through alarm_conf. Assigning a shorter array through a property would
	/// make those loops write past its end.
	/// </summary>
	protected byte[] err_hist_ = new byte[8];
	protected byte[] ex_totalizer_ = new byte[2];
	protected byte[] ex_pr_cnt_ = new byte[2];
	protected byte[] total_restart_ = new byte[5];
	protected byte[] func_set_ = new byte[3];
	protected byte[] pr_cnt_ = new byte[3];
	protected byte[] pulse_conf_ = new byte[6];
	protected FLP totalizer1_ = new FLP();
	protected byte[] totalizer2_ = new byte[3];
	protected byte[] pulse_output_ = new byte[4];
	protected byte[] detector_ = new byte[5];
	protected byte[] alarm_conf_ = new byte[5];
	protected FLP sg_ = new FLP();
	protected FLP coef_ = new FLP();
	protected FLP real_pulse_width_ = new FLP();
	protected FLP real_damp_ = new FLP();
	protected byte[] pulse_weight_value_ = new byte[3];
	protected byte[] range1_ = new byte[3];
	protected byte[] range2_ = new byte[3];
	protected byte[] spike_cut_ = new byte[6];
	protected byte[] average_ = new byte[3];
	protected byte[] decimal_point_ = new byte[2];
	protected byte[] ex_calib_val_ = new byte[3];
	protected byte[] hhll_alarm_ = new byte[4];
	protected byte[] spclmode_ = new byte[4];
	protected byte[] preset_val_ = new byte[5];
	protected byte[] converter_time_ = new byte[6];
	protected byte[] converter_product_ = new byte[11];
	protected byte[] detector_time_ = new byte[6];
	protected byte[] detector_product_ = new byte[11];

	protected bool sv_readflg_ = false;
	protected bool span2_readflg_ = false;
	protected bool hi_limit2_readflg_ = false;
	protected bool lo_limit2_readflg_ = false;
	protected bool io_range_readflg_ = false;
	protected bool hw_conf_readflg_ = false;
	protected bool err_hist_readflg_ = false;
	protected bool ex_totalizer_readflg_ = false;
	protected bool ex_pr_cnt_readflg_ = false;
	protected bool total_restart_readflg_ = false;
	protected bool dio_status_readflg_ = false;
	protected bool unit_readflg_ = false;
	protected bool func_set_readflg_ = false;
	protected bool pr_cnt_readflg_ = false;
	protected bool pulse_conf_readflg_ = false;
	protected bool totalizer1_readflg_ = false;
	protected bool totalizer2_readflg_ = false;
	protected bool pulse_output_readflg_ = false;
	protected bool detector_readflg_ = false;
	protected bool alarm_conf_readflg_ = false;
	protected bool fs_dir_readflg_ = false;
	protected bool sg_readflg_ = false;
	protected bool p_eu_readflg_ = false;
	protected bool coef_readflg_ = false;
	protected bool real_pulse_width_readflg_ = false;
	protected bool real_damp_readflg_ = false;
	protected bool dio_func_readflg_ = false;
	protected bool cur_output_mode_readflg_ = false;
	protected bool sensitivity_readflg_ = false;
	protected bool pulse_weight_unit_readflg_ = false;
	protected bool pulse_weight_value_readflg_ = false;
	protected bool range_unit_readflg_ = false;
	protected bool range1_readflg_ = false;
	protected bool range2_readflg_ = false;
	protected bool spike_cut_readflg_ = false;
	protected bool average_readflg_ = false;
	protected bool decimal_point_readflg_ = false;
	protected bool ex_calib_val_readflg_ = false;
	protected bool hhll_alarm_readflg_ = false;
	protected bool spclmode_readflg_ = false;
	protected bool preset_val_readflg_ = false;
	protected bool converter_time_readflg_ = false;
	protected bool converter_product_readflg_ = false;
	protected bool detector_time_readflg_ = false;
	protected bool detector_product_readflg_ = false;

	protected byte meter_mod_;
	protected byte meter_sqr_;
	protected byte meter_eu_;
	protected byte meter_idx_;
	protected byte meter_realunit_;
	protected byte alm_pcnf_;
	protected byte alm_tcnf_;
	protected byte con_co_;
	protected byte con_alm_;
	protected byte speed_mod_;
	protected byte sw_rev_;
	protected byte wp_;
	protected FLP meter_eulo_ = new FLP();
	protected FLP meter_euhi_ = new FLP();
	protected byte[] meter_usrunit_ = new byte[8];
	protected FLP alm_pvlo_ = new FLP();
	protected FLP alm_pvhi_ = new FLP();
	protected FLP alm_tmplo_ = new FLP();
	protected FLP alm_tmphi_ = new FLP();
	protected byte[] namur_ = new byte[3];

	protected bool meter_config_readflg_ = false;
	protected bool user_define_unit_strings_readflg_ = false;
	protected bool real_pressure_unit_readflg_ = false;
	protected bool alarm_config_readflg_ = false;
	protected bool contact_output_config_readflg_ = false;
	protected bool high_speed_mode_config_readflg_ = false;
	protected bool sw_revision_readflg_ = false;
	protected bool wp_readflg_ = false;
	protected bool namur_readflg_ = false;

	protected FLP coef_mt_ = new FLP();
	protected FLP coef_tq_ = new FLP();

	protected byte disp_type_;
	protected byte fs_dir_slx_;
	protected byte slx_mode_;
	protected FLP disp_euhi_ = new FLP();
	protected FLP disp_eulo_ = new FLP();
	protected FLP gravity_ = new FLP();
	protected FLP sens_lo_ = new FLP();
	protected FLP sens_sp_ = new FLP();
	protected FLP offset_ = new FLP();

	protected bool coef_mt_readflg_ = false;
	protected bool coef_tq_readflg_ = false;
	protected bool disp_type_readflg_ = false;
	protected bool disp_euhi_readflg_ = false;
	protected bool disp_eulo_readflg_ = false;
	protected bool fs_dir_slx_readflg_ = false;
	protected bool gravity_readflg_ = false;
	protected bool sens_lo_readflg_ = false;
	protected bool sens_sp_readflg_ = false;
	protected bool offset_readflg_ = false;
	protected bool slx_mode_readflg_ = false;

	protected byte flow_total_unit_;
	protected byte flow_value_unit_;
	protected byte peu_;
	protected byte temp_correct_;
	/// <summary>
	/// Left null, unlike the other arrays in this group.
	/// </summary>
	protected byte[] steamcube_exp_trn_type_;
	protected byte analog_output_;
	protected byte pulse_bo_;
	protected FLP feulo_ = new FLP();
	protected FLP feuhi_ = new FLP();
	protected FLP pulse_weight_ = new FLP();
	protected FLP pulse_width_ = new FLP();
	/// <summary>
	/// Sized twelve bytes. No set method in this class writes into it.
	/// </summary>
	protected byte[] steamcube_detector_ = new byte[12];
	protected byte[] dp_cut_ = new byte[4];
	/// <summary>
	/// Declared without an initializer, so it is null until assigned.
	/// </summary>
	protected FLP steamcube_height_;
	protected byte[] disp_lcd_ = new byte[2];
	protected byte[] lowflow_cut_ = new byte[8];
	protected FLP temp_correct_value_ = new FLP();

	protected bool flow_total_unit_reading_ = false;
	protected bool flow_value_unit_reading_ = false;
	protected bool feulo_reading_ = false;
	protected bool feuhi_reading_ = false;
	protected bool peu_reading_ = false;
	protected bool pulse_weight_reading_ = false;
	protected bool pulse_width_reading_ = false;
	protected bool temp_correct_reading_ = false;
	protected bool steamcube_exp_trn_type_reading_ = false;
	protected bool analog_output_reading_ = false;
	protected bool steamcube_detector_reading_ = false;
	protected bool dp_cut_reading_ = false;
	protected bool steamcube_height_reading_ = false;
	protected bool disp_lcd_reading_ = false;
	protected bool pulse_bo_reading_ = false;
	protected bool lowflow_cut_reading_ = false;
	protected bool temp_correct_value_reading_ = false;

	/// <summary>
	/// All state comes from the field initializers. A new instance therefore has every flag false,
	/// id_ and serial_no_ null, and lfc_aux_value full of 0xff.
	/// </summary>
	public SfnDatabase()
	{
	}

	/// <summary>
	/// ファイルストリームにデータベースを書き出す
	/// </summary>
	public bool serialize(System.IO.StreamWriter sw)
	{
		// Stays false unless every write below completes without throwing.
		bool success = false;
		try {
			// Entries are written in a fixed order, one per line. deserialize reads back only the
			// first eight, in the same order.
			sw.WriteLine(id_);
			// lrv is written through FLP2SFNString and span, on the next entry, through
			// FLP2Double. deserialize parses both with double.Parse.
			sw.WriteLine(lrv_.FLP2SFNString());
			sw.WriteLine(span.FLP2Double());
			sw.WriteLine(conf_damp_.ToString());
			sw.WriteLine(sw_ver_.ToString());
			sw.WriteLine(manu_location_.ToString());
			sw.WriteLine(serial_no);
			sw.WriteLine(type_range.ToString());
			// From here on, arrays and FLP values are written through their ToString. deserialize
			// does not read any entry past type_range.
			sw.WriteLine(status.ToString());
			sw.WriteLine(eu.ToString());
			sw.WriteLine(eulo.ToString());
			sw.WriteLine(eyhi.ToString());
			sw.WriteLine(de_conf1.ToString());
			sw.WriteLine(de_conf2.ToString());
			sw.WriteLine(de_conf3.ToString());
			sw.WriteLine(de_conf4.ToString());
			sw.WriteLine(de_conf5.ToString());
			sw.WriteLine(exp_trn_type.ToString());
			sw.WriteLine(ft.ToString());
			sw.WriteLine(ut.ToString());
			sw.WriteLine(url.FLP2SFNString());
			sw.WriteLine(aux1.FLP2SFNString());
			sw.WriteLine(aux2.FLP2SFNString());
			sw.WriteLine(sn.ToString());
			sw.WriteLine(mt.ToString());
			sw.WriteLine(height.FLP2SFNString());
			sw.WriteLine(lfcm.ToString());
			sw.WriteLine(lfcv.FLP2SFNString());
			sw.WriteLine(lfc_aux_value.ToString());
			sw.WriteLine(scratch1.ToString());
			sw.WriteLine(scratch2.ToString());
			sw.WriteLine(scratch3.ToString());
			sw.WriteLine(scratch4.ToString());
			sw.WriteLine(pv1damping.FLP2SFNString());
			sw.WriteLine(pv1_spn2.FLP2SFNString());
			sw.WriteLine(mx.ToString());
			sw.WriteLine(gs.ToString());
			sw.WriteLine(cs.ToString());
			sw.WriteLine(pv_highest.ToString());
			sw.WriteLine(pv_lowest.ToString());
			sw.WriteLine(ecjt.ToString());

			// The writer is neither flushed nor closed here; the caller owns the stream.
			success = true;
		}
		catch(Exception) {
		}
		// The catch takes any exception, so a false result can follow a partial write that is left
		// in the stream.
		return success;
	}
	
	/// <summary>
	/// SFNDatabaseからデータをインポートする
	/// </summary>
	public void import(SfnDatabase db,int deviceKind)
	{
		// The fields from here to pv1_spn2 are copied for every deviceKind, including values that
		// match no branch below. manu_location is not among them and comes across only on the -1
		// path.
		id_ = db.id;
		// Assigns the source's FLP object itself, so a later setDatabase call on either instance,
		// which writes lrv.exp in place, changes both. The same sharing applies to every FLP and
		// array copied below.
		lrv_ = db.lrv;
		span = db.span;
		lrv_span_readflg = db.lrv_span_readflg;
		conf_damp_ = db.conf_damp;
		sw_ver_ = db.sw_ver;
		mx = db.mx;
		serial_no = db.serial_no;
		type_range = db.type_range;
		type_range_readflg = db.type_range_readflg;
		ft = db.ft;
		ut = db.ut;
		ut_readflg = db.ut_readflg;
		url = db.url;
		aux1 = db.aux1;
		aux2 = db.aux2;
		sn = db.sn;
		mt = db.mt;
		pv1_spn2 = db.pv1_spn2;

		// -1 copies every field. Each other value is compared with a DEVICE_KIND member cast to
		// int, and a value matching none of them leaves only the common fields copied.
		if (deviceKind == -1){
			importAllDatabase(db);
		}
		else if (deviceKind==(int)DEVICE_KIND.DSTJ){
			importDSTJDatabase(db);
		}
		else if(deviceKind == (int)DEVICE_KIND.ATT){
			importATTDatabase(db);
		}
		else if(deviceKind == (int)DEVICE_KIND.AVP){
			importAVPDatabase(db);
		}
		else if(deviceKind == (int)DEVICE_KIND.PTG){
			importPTGDatabase(db);
		}
		else if(deviceKind == (int)DEVICE_KIND.SCT){
			importSCTDatabase(db);
		}
		else if(deviceKind == (int)DEVICE_KIND.MAGNEW){
			importMAGNEWDatabase(db);
		}
		else if(deviceKind == (int)DEVICE_KIND.ATLJ){
			importALTJDatabase(db);
		}
		else if(deviceKind == (int)DEVICE_KIND.GTX){
			importGTXDatabase(db);
		}
		else if(deviceKind == (int)DEVICE_KIND.SLX){
			importSLXDatabase(db);
		}
		else if(deviceKind == (int)DEVICE_KIND.STEAMcube){
			importSTEAMcubeDatabase(db);
		}
	}

	/// <summary>
	/// 機種を問わず全項目をインポートする
	/// </summary>
	private void importAllDatabase(SfnDatabase db)
	{
		// Copies each property and its flag for every device family, including manu_location,
		// which the common part of import skips. The family importers below each copy a subset of
		// these fields.
		manu_location = db.manu_location;
		status = db.status;
		eu = db.eu;
		eu_readflg = db.eu_readflg;
		eulo = db.eulo;
		eyhi = db.eyhi;
		de_conf1 = db.de_conf1;
		de_conf2 = db.de_conf2;
		de_conf3 = db.de_conf3;
		de_conf4 = db.de_conf4;
		de_conf5 = db.de_conf5;
		exp_trn_type = db.exp_trn_type;
		height = db.height;
		lfcm = db.lfcm;
		lfcm_readflg = db.lfcm_readflg;
		lfcv = db.lfcv;
		lfc_aux_value = db.lfc_aux_value;
		scratch1 = db.scratch1;
		scratch1_readflg = db.scratch1_readflg;
		scratch2 = db.scratch2;
		scratch2_readflg = db.scratch2_readflg;
		scratch3 = db.scratch3;
		scratch3_readflg = db.scratch3_readflg;
		scratch4 = db.scratch4;
		scratch4_readflg = db.scratch4_readflg;
		pv1damping = db.pv1damping;
		gs = db.gs;
		cs = db.cs;
		pv_highest = db.pv_highest;
		pv_lowest = db.pv_lowest;
		ecjt = db.ecjt;
		output_limit_hi = db.output_limit_hi;
		output_limit_lo = db.output_limit_lo;
		output_limit_readflg = db.output_limit_readflg;
		input_zero = db.input_zero;
		input_span = db.input_span;
		input_zerospan_readflg = db.input_zerospan_readflg;
		shut_lo = db.shut_lo;
		shut_hi = db.shut_hi;
		shut_lohi_readflg = db.shut_lohi_readflg;
		limit_lo = db.limit_lo;
		limit_hi = db.limit_hi;
		p_a_action = db.p_a_action;
		flow_chara = db.flow_chara;
		valve_chara = db.valve_chara;
		control_conf = db.control_conf;
		gpid_kp = db.gpid_kp;
		gpid_kp_readflg = db.gpid_kp_readflg;
		gpid_ti = db.gpid_ti;
		gpid_ti_readflg = db.gpid_ti_readflg;
		gpid_kd = db.gpid_kd;
		gpid_kd_readflg = db.gpid_kd_readflg;
		gpid_gpe = db.gpid_gpe;
		gpid_gpe_readflg = db.gpid_gpe_readflg;
		gpid_gkp = db.gpid_gkp;
		gpid_gkp_readflg = db.gpid_gkp_readflg;
		gpid_gti = db.gpid_gti;
		gpid_gti_readflg = db.gpid_gti_readflg;
		gpid_gkd = db.gpid_gkd;
		gpid_gkd_readflg = db.gpid_gkd_readflg;
		status2 = db.status2;
		status2_readflg = db.status2_readflg;
		status3 = db.status3;
		status3_readflg = db.status3_readflg;
		pp_tr = db.pp_tr;
		pp_tr_readflg = db.pp_tr_readflg;
		pp_ref = db.pp_ref;
		pp_ref_readflg = db.pp_ref_readflg;
		pp_elv = db.pp_elv;
		pp_elv_readflg = db.pp_elv_readflg;
		gas_type = db.gas_type;
		gas_type_readflg = db.gas_type_readflg;
		gas_para1 = db.gas_para1;
		gas_para1_readflg = db.gas_para1_readflg;
		gas_para2 = db.gas_para2;
		gas_para2_readflg = db.gas_para2_readflg;
		gas_para3 = db.gas_para3;
		gas_para3_readflg = db.gas_para3_readflg;
		pt_sv = db.pt_sv;
		pt_sv_readflg = db.pt_sv_readflg;
		pt_ms = db.pt_ms;
		pt_ms_readflg = db.pt_ms_readflg;
		pt_serial = db.pt_serial;
		pt_serial_readflg = db.pt_serial_readflg;
		pt_tr = db.pt_tr;
		pt_tr_readflg = db.pt_tr_readflg;
		pt_ref = db.pt_ref;
		pt_ref_readflg = db.pt_ref_readflg;
		pt_elv = db.pt_elv;
		pt_elv_readflg = db.pt_elv_readflg;
		pt_sn = db.pt_sn;
		pt_sn_readflg = db.pt_sn_readflg;
		pp_srl = db.pp_srl;
		pp_srl_readflg = db.pp_srl_readflg;
		pt_aux3 = db.pt_aux3;
		pt_aux3_readflg = db.pt_aux3_readflg;
		pp_lrl = db.pp_lrl;
		pp_lrl_readflg = db.pp_lrl_readflg;
		pt_lrl = db.pt_lrl;
		pt_lrl_readflg = db.pt_lrl_readflg;
		pp_unit = db.pp_unit;
		pp_unit_readflg = db.pp_unit_readflg;
		pt_unit = db.pt_unit;
		pt_unit_readflg = db.pt_unit_readflg;
		pp_cd = db.pp_cd;
		pp_cd_readflg = db.pp_cd_readflg;
		pt_cd = db.pt_cd;
		pt_cd_readflg = db.pt_cd_readflg;
		pp_lrv = db.pp_lrv;
		pp_lrv_readflg = db.pp_lrv_readflg;
		pt_lrv = db.pt_lrv;
		pt_lrv_readflg = db.pt_lrv_readflg;
		pp_span = db.pp_span;
		pp_span_readflg = db.pp_span_readflg;
		pt_span = db.pt_span;
		pt_span_readflg = db.pt_span_readflg;
		pp_url = db.pp_url;
		pp_url_readflg = db.pp_url_readflg;
		pt_url = db.pt_url;
		pt_url_readflg = db.pt_url_readflg;
		volmass = db.volmass;
		volmass_readflg = db.volmass_readflg;
		m720stat = db.m720stat;
		m720stat_readflg = db.m720stat_readflg;
		dp_unit = db.dp_unit;
		dp_unit_readflg = db.dp_unit_readflg;
		sv = db.sv;
		sv_readflg = db.sv_readflg;
		span2 = db.span2;
		span2_readflg = db.span2_readflg;
		hi_limit2 = db.hi_limit2;
		hi_limit2_readflg = db.hi_limit2_readflg;
		lo_limit2 = db.lo_limit2;
		lo_limit2_readflg = db.lo_limit2_readflg;
		io_range = db.io_range;
		io_range_readflg = db.io_range_readflg;
		hw_conf = db.hw_conf;
		hw_conf_readflg = db.hw_conf_readflg;
		err_hist = db.err_hist;
		err_hist_readflg = db.err_hist_readflg;
		ex_totalizer = db.ex_totalizer;
		ex_totalizer_readflg = db.ex_totalizer_readflg;
		ex_pr_cnt = db.ex_pr_cnt;
		ex_pr_cnt_readflg = db.ex_pr_cnt_readflg;
		total_restart = db.total_restart;
		total_restart_readflg = db.total_restart_readflg;
		dio_status = db.dio_status;
		dio_status_readflg = db.dio_status_readflg;
		unit = db.unit;
		unit_readflg = db.unit_readflg;
		func_set = db.func_set;
		func_set_readflg = db.func_set_readflg;
		pr_cnt = db.pr_cnt;
		pr_cnt_readflg = db.pr_cnt_readflg;
		pulse_conf = db.pulse_conf;
		pulse_conf_readflg = db.pulse_conf_readflg;
		totalizer1 = db.totalizer1;
		totalizer1_readflg = db.totalizer1_readflg;
		totalizer2 = db.totalizer2;
		totalizer2_readflg = db.totalizer2_readflg;
		pulse_output = db.pulse_output;
		pulse_output_readflg = db.pulse_output_readflg;
		detector = db.detector;
		detector_readflg = db.detector_readflg;
		alarm_conf = db.alarm_conf;
		alarm_conf_readflg = db.alarm_conf_readflg;
		fs_dir = db.fs_dir;
		fs_dir_readflg = db.fs_dir_readflg;
		sg = db.sg;
		sg_readflg = db.sg_readflg;
		p_eu = db.p_eu;
		p_eu_readflg = db.p_eu_readflg;
		coef = db.coef;
		coef_readflg = db.coef_readflg;
		real_pulse_width = db.real_pulse_width;
		real_pulse_width_readflg = db.real_pulse_width_readflg;
		real_damp = db.real_damp;
		real_damp_readflg = db.real_damp_readflg;
		dio_func = db.dio_func;
		dio_func_readflg = db.dio_func_readflg;
		cur_output_mode = db.cur_output_mode;
		cur_output_mode_readflg = db.cur_output_mode_readflg;
		sensitivity = db.sensitivity;
		sensitivity_readflg = db.sensitivity_readflg;
		pulse_weight_unit = db.pulse_weight_unit;
		pulse_weight_unit_readflg = db.pulse_weight_unit_readflg;
		pulse_weight_value = db.pulse_weight_value;
		pulse_weight_value_readflg = db.pulse_weight_value_readflg;
		range_unit = db.range_unit;
		range_unit_readflg = db.range_unit_readflg;
		range1 = db.range1;
		range1_readflg = db.range1_readflg;
		range2 = db.range2;
		range2_readflg = db.range2_readflg;
		spike_cut = db.spike_cut;
		spike_cut_readflg = db.spike_cut_readflg;
		average = db.average;
		average_readflg = db.average_readflg;
		decimal_point = db.decimal_point;
		decimal_point_readflg = db.decimal_point_readflg;
		ex_calib_val = db.ex_calib_val;
		ex_calib_val_readflg = db.ex_calib_val_readflg;
		hhll_alarm = db.hhll_alarm;
		hhll_alarm_readflg = db.hhll_alarm_readflg;
		spclmode = db.spclmode;
		spclmode_readflg = db.spclmode_readflg;
		preset_val = db.preset_val;
		preset_val_readflg = db.preset_val_readflg;
		converter_time = db.converter_time;
		converter_time_readflg = db.converter_time_readflg;
		converter_product = db.converter_product;
		converter_product_readflg = db.converter_product_readflg;
		detector_time = db.detector_time;
		detector_time_readflg = db.detector_time_readflg;
		detector_product = db.detector_product;
		detector_product_readflg = db.detector_product_readflg;
		meter_mod = db.meter_mod;
		meter_sqr = db.meter_sqr;
		meter_eu = db.meter_eu;
		meter_eulo = db.meter_eulo;
		meter_euhi = db.meter_euhi;
		meter_idx = db.meter_idx;
		meter_config_readflg = db.meter_config_readflg;
		meter_usrunit = db.meter_usrunit;
		user_define_unit_strings_readflg = db.user_define_unit_strings_readflg;
		meter_realunit = db.meter_realunit;
		real_pressure_unit_readflg = db.real_pressure_unit_readflg;
		alm_pcnf = db.alm_pcnf;
		alm_pvlo = db.alm_pvlo;
		alm_pvhi = db.alm_pvhi;
		alm_tcnf = db.alm_tcnf;
		alm_tmplo = db.alm_tmplo;
		alm_tmphi = db.alm_tmphi;
		alarm_config_readflg = db.alarm_config_readflg;
		con_co = db.con_co;
		con_alm = db.con_alm;
		contact_output_config_readflg = db.contact_output_config_readflg;
		speed_mod = db.speed_mod;
		high_speed_mode_config_readflg = db.high_speed_mode_config_readflg;
		sw_rev = db.sw_rev;
		sw_revision_readflg = db.sw_revision_readflg;
		wp = db.wp;
		wp_readflg = db.wp_readflg;
		namur = db.namur;
		namur_readflg = db.namur_readflg;
		coef_mt = db.coef_mt;
		coef_mt_readflg = db.coef_mt_readflg;
		coef_tq = db.coef_tq;
		coef_tq_readflg = db.coef_tq_readflg;
		disp_type = db.disp_type;
		disp_type_readflg = db.disp_type_readflg;
		disp_euhi = db.disp_euhi;
		disp_euhi_readflg = db.disp_euhi_readflg;
		disp_eulo = db.disp_eulo;
		disp_eulo_readflg = db.disp_eulo_readflg;
		fs_dir_slx = db.fs_dir_slx;
		fs_dir_slx_readflg = db.fs_dir_slx_readflg;
		gravity = db.gravity;
		gravity_readflg = db.gravity_readflg;
		sens_lo = db.sens_lo;
		sens_lo_readflg = db.sens_lo_readflg;
		sens_sp = db.sens_sp;
		sens_sp_readflg = db.sens_sp_readflg;
		offset = db.offset;
		offset_readflg = db.offset_readflg;
		slx_mode = db.slx_mode;
		slx_mode_readflg = db.slx_mode_readflg;
		// The first eight STEAMcube values are copied without their reading flags; the rest are
		// copied with them.
		flow_total_unit = db.flow_total_unit;
		flow_value_unit = db.flow_value_unit;
		feulo = db.feulo;
		feuhi = db.feuhi;
		peu = db.peu;
		pulse_weight = db.pulse_weight;
		pulse_width = db.pulse_width;
		temp_correct = db.temp_correct;
		steamcube_exp_trn_type = db.steamcube_exp_trn_type;
		steamcube_exp_trn_type_reading = db.steamcube_exp_trn_type_reading;
		analog_output = db.analog_output;
		analog_output_reading = db.analog_output_reading;
		steamcube_detector = db.steamcube_detector;
		steamcube_detector_reading = db.steamcube_detector_reading;
		dp_cut = db.dp_cut;
		dp_cut_reading = db.dp_cut_reading;
		steamcube_height = db.steamcube_height;
		steamcube_height_reading = db.steamcube_height_reading;
		disp_lcd = db.disp_lcd;
		disp_lcd_reading = db.disp_lcd_reading;
		pulse_bo = db.pulse_bo;
		pulse_bo_reading = db.pulse_bo_reading;
		lowflow_cut = db.lowflow_cut;
		lowflow_cut_reading = db.lowflow_cut_reading;
		temp_correct_value = db.temp_correct_value;
		temp_correct_value_reading = db.temp_correct_value_reading;
	}

	/// <summary>
	/// Copies the fields setAVPDatabase fills. Some flags are written through their backing fields,
	/// which has the same effect because the setters only assign.
	/// </summary>
	private void importAVPDatabase(SfnDatabase db)
	{
		status = db.status;
		de_conf1 = db.de_conf1;
		de_conf2 = db.de_conf2;
		de_conf3 = db.de_conf3;
		de_conf4 = db.de_conf4;
		de_conf5 = db.de_conf5;
		input_zero = db.input_zero;
		input_span = db.input_span;
		input_zerospan_readflg_ = db.input_zerospan_readflg;
		scratch1 = db.scratch1;
		scratch1_readflg = db.scratch1_readflg;
		scratch2 = db.scratch2;
		scratch2_readflg = db.scratch2_readflg;
		scratch3 = db.scratch3;
		scratch3_readflg = db.scratch3_readflg;
		scratch4 = db.scratch4;
		scratch4_readflg = db.scratch4_readflg;
		shut_lo = db.shut_lo;
		shut_hi = db.shut_hi;
		shut_lohi_readflg_ = db.shut_lohi_readflg;
		limit_lo = db.limit_lo;
		limit_hi = db.limit_hi;
		p_a_action = db.p_a_action;
		flow_chara = db.flow_chara;
		valve_chara = db.valve_chara;
		control_conf = db.control_conf;
		gpid_kp = db.gpid_kp;
		gpid_kp_readflg_ = db.gpid_kp_readflg;
		gpid_ti = db.gpid_ti;
		gpid_ti_readflg_ = db.gpid_ti_readflg;
		gpid_kd = db.gpid_kd;
		gpid_kd_readflg_ = db.gpid_kd_readflg;
		gpid_gpe = db.gpid_gpe;
		gpid_gpe_readflg_ = db.gpid_gpe_readflg;
		gpid_gkp = db.gpid_gkp;
		gpid_gkp_readflg_ = db.gpid_gkp_readflg;
		gpid_gti = db.gpid_gti;
		gpid_gti_readflg_ = db.gpid_gti_readflg;
		gpid_gkd = db.gpid_gkd;
		gpid_gkd_readflg_ = db.gpid_gkd_readflg;
		gs = db.gs;
		cs = db.cs;
	}
	/// <summary>
	/// Copies the fields setSCTDatabase fills, including the pp_ and pt_ blocks and status2 and
	/// status3. exp_trn_type and pv1damping are not copied.
	/// </summary>
	private void importSCTDatabase(SfnDatabase db)
	{
		status = db.status;
		eu = db.eu;
		eu_readflg = db.eu_readflg;
		eulo = db.eulo;
		eyhi = db.eyhi;
		de_conf1 = db.de_conf1;
		de_conf2 = db.de_conf2;
		de_conf3 = db.de_conf3;
		de_conf4 = db.de_conf4;
		de_conf5 = db.de_conf5;
		status2 = db.status2;
		status2_readflg = db.status2_readflg;
		status3 = db.status3;
		status3_readflg = db.status3_readflg;
		height = db.height;
		lfcm = db.lfcm;
		lfcm_readflg = db.lfcm_readflg;
		lfcv = db.lfcv;
		lfc_aux_value = db.lfc_aux_value;
		scratch1 = db.scratch1;
		scratch1_readflg = db.scratch1_readflg;
		scratch2 = db.scratch2;
		scratch2_readflg = db.scratch2_readflg;
		scratch3 = db.scratch3;
		scratch3_readflg = db.scratch3_readflg;
		scratch4 = db.scratch4;
		scratch4_readflg = db.scratch4_readflg;
		pp_tr = db.pp_tr;
		pp_tr_readflg = db.pp_tr_readflg;
		pp_ref = db.pp_ref;
		pp_ref_readflg = db.pp_ref_readflg;
		pp_elv = db.pp_elv;
		pp_elv_readflg = db.pp_elv_readflg;
		gas_type = db.gas_type;
		gas_type_readflg= db.gas_type_readflg;
		gas_para1 = db.gas_para1;
		gas_para1_readflg= db.gas_para1_readflg;
		gas_para2=db.gas_para2;
		gas_para2_readflg= db.gas_para2_readflg;
		gas_para3=db.gas_para3;
		gas_para3_readflg= db.gas_para3_readflg;
		pt_sv=db.pt_sv;
		pt_sv_readflg= db.pt_sv_readflg;
		pt_ms=db.pt_ms;
		pt_ms_readflg= db.pt_ms_readflg;
		pt_serial = db.pt_serial;
		pt_serial_readflg= db.pt_serial_readflg;
		pt_tr = db.pt_tr;
		pt_tr_readflg= db.pt_tr_readflg;
		pt_ref = db.pt_ref;
		pt_ref_readflg= db.pt_ref_readflg;
		pt_elv = db.pt_elv;
		pt_elv_readflg= db.pt_elv_readflg;
		pt_sn = db.pt_sn;
		pt_sn_readflg= db.pt_sn_readflg;
		pp_srl = db.pp_srl;
		pp_srl_readflg= db.pp_srl_readflg;
		pt_aux3 = db.pt_aux3;
		pt_aux3_readflg= db.pt_aux3_readflg;
		pp_lrl = db.pp_lrl;
		pp_lrl_readflg= db.pp_lrl_readflg;
		pt_lrl = db.pt_lrl;
		pt_lrl_readflg = db.pt_lrl_readflg;
		pp_unit=db.pp_unit;
		pp_unit_readflg= db.pp_unit_readflg;
		pt_unit=db.pt_unit;
		pt_unit_readflg= db.pt_unit_readflg;
		pp_cd=db.pp_cd;
		pp_cd_readflg= db.pp_cd_readflg;
		pt_cd=db.pt_cd;
		pt_cd_readflg= db.pt_cd_readflg;
		pp_lrv = db.pp_lrv;
		pp_lrv_readflg= db.pp_lrv_readflg;
		pt_lrv = db.pt_lrv;
		pt_lrv_readflg= db.pt_lrv_readflg;
		pp_span = db.pp_span;
		pp_span_readflg= db.pp_span_readflg;
		pt_span = db.pt_span;
		pt_span_readflg= db.pt_span_readflg;
		pp_url = db.pp_url;
		pp_url_readflg = db.pp_url_readflg;
		pt_url = db.pt_url;
		pt_url_readflg= db.pt_url_readflg;
		gs = db.gs;
		cs = db.cs;
	}
	/// <summary>
	/// Copies the same fields that setDSTJDatabase reads. importPTGDatabase and importALTJDatabase
	/// copy an identical list, matching their identical set methods.
	/// </summary>
	private void importDSTJDatabase(SfnDatabase db)
	{
		status = db.status;
		eu = db.eu;
		eu_readflg = db.eu_readflg;
		eulo = db.eulo;
		eyhi = db.eyhi;
		de_conf1 = db.de_conf1;
		de_conf2 = db.de_conf2;
		de_conf3 = db.de_conf3;
		de_conf4 = db.de_conf4;
		de_conf5 = db.de_conf5;
		exp_trn_type = db.exp_trn_type;
		height = db.height;
		lfcm = db.lfcm;
		lfcm_readflg = db.lfcm_readflg;
		lfcv = db.lfcv;
		lfc_aux_value = db.lfc_aux_value;
		scratch1 = db.scratch1;
		scratch1_readflg = db.scratch1_readflg;
		scratch2 = db.scratch2;
		scratch2_readflg = db.scratch2_readflg;
		scratch3 = db.scratch3;
		scratch3_readflg = db.scratch3_readflg;
		scratch4 = db.scratch4;
		scratch4_readflg = db.scratch4_readflg;
		pv1damping = db.pv1damping;
		gs = db.gs;
		cs = db.cs;
	}
	/// <summary>
	/// Copies the fields setATTDatabase fills: the status and configuration bytes, the scratch
	/// blocks, ecjt, pv_highest, pv_lowest, gs and cs.
	/// </summary>
	private void importATTDatabase(SfnDatabase db)
	{
		status = db.status;
		de_conf1 = db.de_conf1;
		de_conf2 = db.de_conf2;
		de_conf3 = db.de_conf3;
		de_conf4 = db.de_conf4;
		de_conf5 = db.de_conf5;
		scratch1 = db.scratch1;
		scratch1_readflg = db.scratch1_readflg;
		scratch2 = db.scratch2;
		scratch2_readflg = db.scratch2_readflg;
		scratch3 = db.scratch3;
		scratch3_readflg = db.scratch3_readflg;
		scratch4 = db.scratch4;
		scratch4_readflg = db.scratch4_readflg;
		ecjt = db.ecjt;
		pv_highest = db.pv_highest;
		pv_lowest = db.pv_lowest;
		gs = db.gs;
		cs = db.cs;
	}
	/// <summary>
	/// Copies the same field list as importDSTJDatabase.
	/// </summary>
	private void importPTGDatabase(SfnDatabase db)
	{
		status = db.status;
		eu = db.eu;
		eu_readflg = db.eu_readflg;
		eulo = db.eulo;
		eyhi = db.eyhi;
		de_conf1 = db.de_conf1;
		de_conf2 = db.de_conf2;
		de_conf3 = db.de_conf3;
		de_conf4 = db.de_conf4;
		de_conf5 = db.de_conf5;
		exp_trn_type = db.exp_trn_type;
		height = db.height;
		lfcm = db.lfcm;
		lfcm_readflg = db.lfcm_readflg;
		lfcv = db.lfcv;
		lfc_aux_value = db.lfc_aux_value;
		scratch1 = db.scratch1;
		scratch1_readflg = db.scratch1_readflg;
		scratch2 = db.scratch2;
		scratch2_readflg = db.scratch2_readflg;
		scratch3 = db.scratch3;
		scratch3_readflg = db.scratch3_readflg;
		scratch4 = db.scratch4;
		scratch4_readflg = db.scratch4_readflg;
		pv1damping = db.pv1damping;
		gs = db.gs;
		cs = db.cs;
	}
	/// <summary>
	/// Copies the fields setMAGNEWDatabase fills, together with the dio_func through
	/// detector_product group. span, which that set method also fills, already came across in the
	/// common part of import.
	/// </summary>
	private void importMAGNEWDatabase(SfnDatabase db)
	{
		status = db.status;
		sv = db.sv;
		gs = db.gs;
		cs = db.cs;
		de_conf1 = db.de_conf1;
		de_conf2 = db.de_conf2;
		de_conf3 = db.de_conf3;
		de_conf4 = db.de_conf4;
		de_conf5 = db.de_conf5;
		scratch1 = db.scratch1;
		scratch1_readflg = db.scratch1_readflg;
		scratch2 = db.scratch2;
		scratch2_readflg = db.scratch2_readflg;
		scratch3 = db.scratch3;
		scratch3_readflg = db.scratch3_readflg;
		scratch4 = db.scratch4;
		scratch4_readflg = db.scratch4_readflg;
		hi_limit2 = db.hi_limit2;
		hi_limit2_readflg = db.hi_limit2_readflg;
		lo_limit2 = db.lo_limit2;
		lo_limit2_readflg = db.lo_limit2_readflg;
		io_range = db.io_range;
		io_range_readflg = db.io_range_readflg;
		hw_conf = db.hw_conf;
		hw_conf_readflg = db.hw_conf_readflg;
		err_hist = db.err_hist;
		err_hist_readflg = db.err_hist_readflg;
		ex_totalizer = db.ex_totalizer;
		ex_totalizer_readflg = db.ex_totalizer_readflg;
		ex_pr_cnt = db.ex_pr_cnt;
		ex_pr_cnt_readflg = db.ex_pr_cnt_readflg;
		total_restart = db.total_restart;
		total_restart_readflg = db.total_restart_readflg;
		dio_status = db.dio_status;
		dio_status_readflg = db.dio_status_readflg;
		unit = db.unit;
		unit_readflg = db.unit_readflg;
		span2 = db.span2;
		span2_readflg = db.span2_readflg;
		func_set = db.func_set;
		func_set_readflg = db.func_set_readflg;
		pr_cnt = db.pr_cnt;
		pr_cnt_readflg = db.pr_cnt_readflg;
		pulse_conf = db.pulse_conf;
		pulse_conf_readflg = db.pulse_conf_readflg;
		totalizer1 = db.totalizer1;
		totalizer1_readflg = db.totalizer1_readflg;
		totalizer2 = db.totalizer2;
		totalizer2_readflg = db.totalizer2_readflg;
		pulse_output = db.pulse_output;
		pulse_output_readflg = db.pulse_output_readflg;
		detector = db.detector;
		detector_readflg = db.detector_readflg;
		alarm_conf = db.alarm_conf;
		alarm_conf_readflg = db.alarm_conf_readflg;
		fs_dir = db.fs_dir;
		fs_dir_readflg = db.fs_dir_readflg;
		sg = db.sg;
		sg_readflg = db.sg_readflg;
		p_eu = db.p_eu;
		p_eu_readflg = db.p_eu_readflg;
		coef = db.coef;
		coef_readflg = db.coef_readflg;
		real_pulse_width = db.real_pulse_width;
		real_pulse_width_readflg = db.real_pulse_width_readflg;
		real_damp = db.real_damp;
		real_damp_readflg = db.real_damp_readflg;
		dio_func = db.dio_func;
		dio_func_readflg = db.dio_func_readflg;
		// Reads the source's protected field directly, which C# allows between instances of the
		// same class. The effect is the same as going through the property.
		cur_output_mode_ = db.cur_output_mode_;
		cur_output_mode_readflg = db.cur_output_mode_readflg;
		sensitivity = db.sensitivity;
		sensitivity_readflg = db.sensitivity_readflg;
		pulse_weight_unit = db.pulse_weight_unit;
		pulse_weight_unit_readflg = db.pulse_weight_unit_readflg;
		pulse_weight_value = db.pulse_weight_value;
		pulse_weight_value_readflg = db.pulse_weight_value_readflg;
		range_unit = db.range_unit;
		range_unit_readflg = db.range_unit_readflg;
		range1 = db.range1;
		range1_readflg = db.range1_readflg;
		range2 = db.range2;
		range2_readflg = db.range2_readflg;
		spike_cut = db.spike_cut;
		spike_cut_readflg = db.spike_cut_readflg;
		average = db.average;
		average_readflg = db.average_readflg;
		decimal_point = db.decimal_point;
		decimal_point_readflg = db.decimal_point_readflg;
		ex_calib_val = db.ex_calib_val;
		ex_calib_val_readflg = db.ex_calib_val_readflg;
		hhll_alarm = db.hhll_alarm;
		hhll_alarm_readflg = db.hhll_alarm_readflg;
		spclmode = db.spclmode;
		spclmode_readflg = db.spclmode_readflg;
		preset_val = db.preset_val;
		preset_val_readflg = db.preset_val_readflg;
		converter_time = db.converter_time;
		converter_time_readflg = db.converter_time_readflg;
		converter_product = db.converter_product;
		converter_product_readflg = db.converter_product_readflg;
		detector_time = db.detector_time;
		detector_time_readflg = db.detector_time_readflg;
		detector_product = db.detector_product;
		detector_product_readflg = db.detector_product_readflg;
	}
                   
	/// <summary>
	/// Copies the same field list as importDSTJDatabase.
	/// </summary>
	private void importALTJDatabase(SfnDatabase db)
	{
		status = db.status;
		eu = db.eu;
		eu_readflg = db.eu_readflg;
		eulo = db.eulo;
		eyhi = db.eyhi;
		de_conf1 = db.de_conf1;
		de_conf2 = db.de_conf2;
		de_conf3 = db.de_conf3;
		de_conf4 = db.de_conf4;
		de_conf5 = db.de_conf5;
		exp_trn_type = db.exp_trn_type;
		height = db.height;
		lfcm = db.lfcm;
		lfcm_readflg = db.lfcm_readflg;
		lfcv = db.lfcv;
		lfc_aux_value = db.lfc_aux_value;
		scratch1 = db.scratch1;
		scratch1_readflg = db.scratch1_readflg;
		scratch2 = db.scratch2;
		scratch2_readflg = db.scratch2_readflg;
		scratch3 = db.scratch3;
		scratch3_readflg = db.scratch3_readflg;
		scratch4 = db.scratch4;
		scratch4_readflg = db.scratch4_readflg;
		pv1damping = db.pv1damping;
		gs = db.gs;
		cs = db.cs;
	}
	/// <summary>
	/// Copies the DSTJ field list and then the meter, alarm, contact, speed, revision, wp and namur
	/// group. Several values in that group share one flag each.
	/// </summary>
	private void importGTXDatabase(SfnDatabase db)
	{	
		status = db.status;
		eu = db.eu;
		eu_readflg = db.eu_readflg;
		eulo = db.eulo;
		eyhi = db.eyhi;
		de_conf1 = db.de_conf1;
		de_conf2 = db.de_conf2;
		de_conf3 = db.de_conf3;
		de_conf4 = db.de_conf4;
		de_conf5 = db.de_conf5;
		exp_trn_type = db.exp_trn_type;
		height = db.height;
		lfcm = db.lfcm;
		lfcm_readflg = db.lfcm_readflg;
		lfcv = db.lfcv;
		lfc_aux_value = db.lfc_aux_value;
		scratch1 = db.scratch1;
		scratch1_readflg = db.scratch1_readflg;
		scratch2 = db.scratch2;
		scratch2_readflg = db.scratch2_readflg;
		scratch3 = db.scratch3;
		scratch3_readflg = db.scratch3_readflg;
		scratch4 = db.scratch4;
		scratch4_readflg = db.scratch4_readflg;
		pv1damping = db.pv1damping;
		// meter_mod to meter_idx share meter_config_readflg. The alarm values share
		// alarm_config_readflg, and con_co and con_alm share contact_output_config_readflg.
		meter_mod = db.meter_mod;
		meter_sqr = db.meter_sqr;
		meter_eu = db.meter_eu;
		meter_eulo = db.meter_eulo;
		meter_euhi = db.meter_euhi;
		meter_idx = db.meter_idx;
		meter_config_readflg = db.meter_config_readflg;
		meter_usrunit = db.meter_usrunit;
		user_define_unit_strings_readflg = db.user_define_unit_strings_readflg;
		meter_realunit = db.meter_realunit;
		real_pressure_unit_readflg = db.real_pressure_unit_readflg;
		alm_pcnf = db.alm_pcnf;
		alm_pvlo = db.alm_pvlo;
		alm_pvhi = db.alm_pvhi;
		alm_tcnf = db.alm_tcnf;
		alm_tmplo = db.alm_tmplo;
		alm_tmphi = db.alm_tmphi;
		alarm_config_readflg = db.alarm_config_readflg;
		con_co = db.con_co;
		con_alm = db.con_alm;
		contact_output_config_readflg = db.contact_output_config_readflg;
		speed_mod = db.speed_mod;
		high_speed_mode_config_readflg = db.high_speed_mode_config_readflg;
		sw_rev = db.sw_rev;
		sw_revision_readflg = db.sw_revision_readflg;
		wp = db.wp;
		wp_readflg = db.wp_readflg;
		namur = db.namur;
		namur_readflg = db.namur_readflg;
		gs = db.gs;
		cs = db.cs;
	}
	/// <summary>
	/// Copies the DSTJ field list and then each SLX item with its own readflg.
	/// </summary>
	private void importSLXDatabase(SfnDatabase db)
	{
		status = db.status;
		eu = db.eu;
		eu_readflg = db.eu_readflg;
		eulo = db.eulo;
		eyhi = db.eyhi;
		de_conf1 = db.de_conf1;
		de_conf2 = db.de_conf2;
		de_conf3 = db.de_conf3;
		de_conf4 = db.de_conf4;
		de_conf5 = db.de_conf5;
		exp_trn_type = db.exp_trn_type;
		height = db.height;
		lfcm = db.lfcm;
		lfcm_readflg = db.lfcm_readflg;
		lfcv = db.lfcv;
		lfc_aux_value = db.lfc_aux_value;
		scratch1 = db.scratch1;
		scratch1_readflg = db.scratch1_readflg;
		scratch2 = db.scratch2;
		scratch2_readflg = db.scratch2_readflg;
		scratch3 = db.scratch3;
		scratch3_readflg = db.scratch3_readflg;
		scratch4 = db.scratch4;
		scratch4_readflg = db.scratch4_readflg;
		pv1damping = db.pv1damping;
		gs = db.gs;
		cs = db.cs;
		coef_mt = db.coef_mt;
		coef_tq = db.coef_tq;
		disp_type = db.disp_type;
		disp_euhi = db.disp_euhi;
		disp_eulo = db.disp_eulo;
		fs_dir_slx = db.fs_dir_slx;
		gravity = db.gravity;
		sens_lo = db.sens_lo;
		sens_sp = db.sens_sp;
		offset = db.offset;
		slx_mode = db.slx_mode;
		coef_mt_readflg = db.coef_mt_readflg;
		coef_tq_readflg = db.coef_tq_readflg;
		disp_type_readflg = db.disp_type_readflg;
		disp_euhi_readflg = db.disp_euhi_readflg;
		disp_eulo_readflg = db.disp_eulo_readflg;
		fs_dir_slx_readflg = db.fs_dir_slx_readflg;
		gravity_readflg = db.gravity_readflg;
		sens_lo_readflg = db.sens_lo_readflg;
		sens_sp_readflg = db.sens_sp_readflg;
		offset_readflg = db.offset_readflg;
		slx_mode_readflg = db.slx_mode_readflg;
	}

	/// <summary>
	/// Copies the DSTJ field list, then status2 and status3, a subset of the pp_ and pt_ items, and
	/// the STEAMcube group.
	/// </summary>
	private void importSTEAMcubeDatabase(SfnDatabase db)
	{
		status = db.status;
		eu = db.eu;
		eu_readflg = db.eu_readflg;
		eulo = db.eulo;
		eyhi = db.eyhi;
		de_conf1 = db.de_conf1;
		de_conf2 = db.de_conf2;
		de_conf3 = db.de_conf3;
		de_conf4 = db.de_conf4;
		de_conf5 = db.de_conf5;
		exp_trn_type = db.exp_trn_type;
		height = db.height;
		lfcm = db.lfcm;
		lfcm_readflg = db.lfcm_readflg;
		lfcv = db.lfcv;
		lfc_aux_value = db.lfc_aux_value;
		scratch1 = db.scratch1;
		scratch1_readflg = db.scratch1_readflg;
		scratch2 = db.scratch2;
		scratch2_readflg = db.scratch2_readflg;
		scratch3 = db.scratch3;
		scratch3_readflg = db.scratch3_readflg;
		scratch4 = db.scratch4;
		scratch4_readflg = db.scratch4_readflg;
		pv1damping = db.pv1damping;
		gs = db.gs;
		cs = db.cs;
		status2 = db.status2;
		status2_readflg = db.status2_readflg;
		status3 = db.status3;
		status3_readflg = db.status3_readflg;
		pp_tr = db.pp_tr;
		pp_tr_readflg = db.pp_tr_readflg;
		pp_url = db.pp_url;
		pp_url_readflg = db.pp_url_readflg;
		pp_srl = db.pp_srl;
		pp_srl_readflg = db.pp_srl_readflg;
		pp_lrv = db.pp_lrv;
		pp_lrv_readflg = db.pp_lrv_readflg;
		pp_span = db.pp_span;
		pp_span_readflg = db.pp_span_readflg;
		pp_ref=db.pp_ref;
		pp_ref_readflg= db.pp_ref_readflg;
		pp_elv = db.pp_elv;
		pp_elv_readflg = db.pp_elv_readflg;
		pt_tr = db.pt_tr;
		pt_tr_readflg = db.pt_tr_readflg;
		pt_serial = db.pt_serial;
		pt_serial_readflg = db.pt_serial_readflg;
		pt_sv = db.pt_sv;
		pt_sv_readflg = db.pt_sv_readflg;
		pt_ms = db.pt_ms;
		pt_ms_readflg = db.pt_ms_readflg;
		pt_unit = db.pt_unit;
		pt_unit_readflg = db.pt_unit_readflg;
		pt_sn = db.pt_sn;
		pt_sn_readflg = db.pt_sn_readflg;
		pt_url = db.pt_url;
		pt_url_readflg = db.pt_url_readflg;
		pt_lrl = db.pt_lrl;
		pt_lrl_readflg= db.pt_lrl_readflg;
		pt_lrv = db.pt_lrv;
		pt_lrv_readflg = db.pt_lrv_readflg;
		pt_span = db.pt_span;
		pt_span_readflg = db.pt_span_readflg;
		pt_ref = db.pt_ref;
		pt_ref_readflg = db.pt_ref_readflg;
		pt_elv = db.pt_elv;
		pt_elv_readflg = db.pt_elv_readflg;
		// Reads the source's backing fields directly. Only the items from steamcube_exp_trn_type
		// onward have their reading flags copied.
		flow_total_unit = db.flow_total_unit_;
		flow_value_unit = db.flow_value_unit_;
		feulo = db.feulo_;
		feuhi = db.feuhi_;
		peu = db.peu_;
		pulse_weight = db.pulse_weight_;
		pulse_width = db.pulse_width_;
		temp_correct = db.temp_correct_;
		steamcube_exp_trn_type = db.steamcube_exp_trn_type_;
		analog_output = db.analog_output_;
		steamcube_detector = db.steamcube_detector_;
		dp_cut = db.dp_cut_;
		steamcube_height = db.steamcube_height_;
		disp_lcd = db.disp_lcd_;
		pulse_bo = db.pulse_bo_;
		lowflow_cut = db.lowflow_cut_;
		temp_correct_value = db.temp_correct_value_;
		steamcube_exp_trn_type_reading = db.steamcube_exp_trn_type_reading_;
		analog_output_reading = db.analog_output_reading_;
		steamcube_detector_reading = db.steamcube_detector_reading_;
		dp_cut_reading = db.dp_cut_reading_;
		steamcube_height_reading = db.steamcube_height_reading_;
		disp_lcd_reading = db.disp_lcd_reading_;
		pulse_bo_reading = db.pulse_bo_reading_;
		lowflow_cut_reading = db.lowflow_cut_reading_;
		temp_correct_value_reading = db.temp_correct_value_reading_;
	}
           
	public bool deserialize(System.IO.StreamReader sr)
	{
		// Stays false unless all eight reads succeed.
		bool success = false;
		try {
			// Reads the entries in the order serialize writes them. An early end of stream makes
			// ReadLine return null, and the next Parse throws.
			id_				=sr.ReadLine();
			// double.Parse uses the current culture, so the text must match the number format of
			// the machine that reads it.
			lrv				.Double2FLP(double.Parse(sr.ReadLine()));
			span			.Double2FLP(double.Parse(sr.ReadLine()));
			// byte.Parse throws for text outside 0 to 255. The catch then returns false, and the
			// fields assigned earlier keep their new values.
			conf_damp		=byte.Parse(sr.ReadLine());
			sw_ver			=byte.Parse(sr.ReadLine());
			manu_location		=byte.Parse(sr.ReadLine());
			serial_no		=sr.ReadLine();
			type_range		=byte.Parse(sr.ReadLine());
			// Entries after type_range are not read, so the stream position ends after the eighth
			// entry.
			success = true;
		}
		catch(Exception) {
		}
		return success;
	}

	/// <summary>
	/// HHLLステータスを返却する
	/// </summary>
	public int getGrossStatus()
	{
		// Maps the low four bits of gs to three states. For example, 0x50 gives 0, 0x31 gives 1
		// and 0x0E gives 2.
		int ret = 0;
		// Masking ignores the high four bits, so 0x01 and 0xF1 give the same result.
		int g = gs & 0x0F;
		if (g == 0) {
			ret = 0; //OK
		}
		else if (g == 1) {
			ret = 1; //LO
		}
		else if (g >= 2) {
			// Every value from 2 to 15 falls here, so the three branches cover all results of the
			// mask.
			ret = 2; //HI
		}
		return ret;
	}

	/// <summary>
	/// Databaseを更新する
	/// </summary>
	/// <param name="dedb"></param>
	public void setDatabase(Hashtable dedb)
	{
		// ContainsKey checks only the first key of each item. The following keys are read
		// unchecked, so a table holding key 9 but not key 10 makes the unboxing cast throw. A
		// value that is not a boxed byte also throws. Nothing in this method catches either case.
		StringBuilder		sb;
		int i;

		if (dedb.ContainsKey(1)){
			sb = new StringBuilder();
			for(i=0;i<8;i++){
				// Each byte becomes one char of the same code. The id setter then drops NUL
				// characters, so unused trailing bytes disappear.
				sb.Append((char)(byte)dedb[1 + i]);
			}
			id = sb.ToString();
		}
		// isLRVSet and isSpanSet pair the two FLPs. lrv_span_readflg is raised only when both
		// arrive in this one call; a key that arrived in an earlier call does not count.
		bool isLRVSet = false;
		if (dedb.ContainsKey(9)){
			lrv.exp = (byte)dedb[9];
			for(i=0;i<2;i++){
				lrv.mant[i] = (byte)dedb[10+i];
			}
			isLRVSet = true;
		}
		bool isSpanSet = false;
		if (dedb.ContainsKey(12)){
			span.exp = (byte)dedb[12];
			for(i=0;i<2;i++){
				span.mant[i] = (byte)dedb[13+i];
			}
			isSpanSet = true;
		}
		// Never lowers the flag, so a call carrying only one of the two keys keeps an earlier true
		// value.
		if (isLRVSet && isSpanSet){
			lrv_span_readflg = true;
		}
		if (dedb.ContainsKey(15)){
			conf_damp= (byte)dedb[15];
		}
		if (dedb.ContainsKey(16)){
			sw_ver= (byte)dedb[16];
		}
		if (dedb.ContainsKey(17)){
			mx= (byte)dedb[17];
		}
		// Reads keys 20, 19, 18 from high to low. Each byte is formatted as two lowercase hex
		// digits, so three bytes always give six characters.
		if (dedb.ContainsKey(18)){
			int i1;
			StringBuilder s = new StringBuilder();
			for(i1=2;i1>=0;i1--){
				int asc = (byte)dedb[18 + i1];
				s.Append(string.Format("{0, 2:x2}", asc));
			}
			serial_no = s.ToString();
		}
		// Handled before key 50, so the URL step below sees the type_range from this same table.
		// When key 21 is absent, the value left by an earlier call is used.
		if (dedb.ContainsKey(21)){
			type_range = (byte)dedb[21];
			type_range_readflg = true;
		}
		if (dedb.ContainsKey(48)){
			ft			=(byte)dedb[48];
		}
		if (dedb.ContainsKey(49)){
			ut			=(byte)dedb[49];
			ut_readflg = true;
		}

		if (dedb.ContainsKey(50)){
			// Code "1F" means bit 5 of type_range is set and its low four bits are all ones. Only
			// then are the device's own URL bytes copied into the existing url object.
			if ("1F".Equals(getTypeRangeOfURL())) {
				url.exp			=(byte)dedb[50];
				for(i=0;i<2;i++){
					url.mant[i]		=(byte)dedb[51+i];
				}
			}
			else {
				// For other codes, url becomes the FLP that Double2FLP returns for get_URL. Codes
				// outside "00" to "06" therefore give it the value 0.0.
				FLP u = new FLP();
				url = u.Double2FLP(get_URL());
			}
		}
		if (dedb.ContainsKey(53)){
			aux1.exp		=(byte)dedb[53];
			for(i=0;i<2;i++){
				aux1.mant[i]		=(byte)dedb[54+i];
			}
		}
		if (dedb.ContainsKey(56)){
			aux2.exp		=(byte)dedb[56];
			for(i=0;i<2;i++){
				aux2.mant[i]		=(byte)dedb[57+i];
			}
		}
		if (dedb.ContainsKey(59)){
			sn=(byte)dedb[59];
		}
		if (dedb.ContainsKey(60)){
			mt=(byte)dedb[60];
		}
		// Same three-byte FLP layout as lrv: the exponent at key 61, then mantissa bytes at 62 and
		// 63.
		if (dedb.ContainsKey(61)){
			pv1_spn2.exp = (byte)dedb[61];
			for(i=0;i<2;i++){
				pv1_spn2.mant[i] = (byte)dedb[62+i];
			}
		}
	}

	/// <summary>
	/// Databaseを更新する　AVP用
	/// </summary>
	/// <param name="dedb"></param>
	public void setAVPDatabase(Hashtable dedb)
	{
		// Fills the AVP-specific items from the same kind of offset-keyed table that setDatabase
		// uses. Only the first key of each item is checked with ContainsKey.
		int i;

		// The three status bytes are written into the current array, which may be shared with
		// another instance after import.
		if (dedb.ContainsKey(22)){
			for(i=0;i<3;i++){
				status[i] = (byte)dedb[22 + i];
			}
		}
		if (dedb.ContainsKey(32)){
			de_conf1= (byte)dedb[32];
		}
		if (dedb.ContainsKey(33)){
			de_conf2= (byte)dedb[33];
		}
		if (dedb.ContainsKey(34)){
			de_conf3= (byte)dedb[34];
		}
		if (dedb.ContainsKey(35)){
			de_conf4= (byte)dedb[35];
		}
		if (dedb.ContainsKey(36)){
			de_conf5= (byte)dedb[36];
		}
		// Works like isLRVSet in setDatabase: key 53 must come in the same call as key 56 for
		// input_zerospan_readflg to be raised.
		bool isINZOSet = false;
		if (dedb.ContainsKey(53)){
			input_zero.exp = (byte)dedb[53];
			for(i=0;i<2;i++){
				input_zero.mant[i] = (byte)dedb[54+i];
			}
			isINZOSet = true;
		}
		if (dedb.ContainsKey(56)){
			input_span.exp = (byte)dedb[56];
			for(i=0;i<2;i++){
				input_span.mant[i] = (byte)dedb[57+i];
			}
			if (isINZOSet){
				input_zerospan_readflg = true;
			}
		}
		// Eight consecutive bytes per scratch block. Keys 81 to 87 must be present whenever key 80
		// is.
		if (dedb.ContainsKey(80)) {
			for(i=0;i<8;i++){
				scratch1[i] = (byte)dedb[80 + i];
			}
			scratch1_readflg = true;
		}
		if (dedb.ContainsKey(88)) {
			for(i=0;i<8;i++){
				scratch2[i] = (byte)dedb[88 + i];
			}
			scratch2_readflg = true;
		}
		if (dedb.ContainsKey(96)) {
			for(i=0;i<8;i++){
				scratch3[i] = (byte)dedb[96 + i];
			}
			scratch3_readflg = true;
		}
		if (dedb.ContainsKey(104)) {
			for(i=0;i<8;i++){
				scratch4[i] = (byte)dedb[104 + i];
			}
			scratch4_readflg = true;
		}
		// Pairs shut_lo and shut_hi the same way input_zero and input_span are paired above.
		bool isSHUTLOSet = false;
		if (dedb.ContainsKey(112)){
			shut_lo.exp = (byte)dedb[112];
			for(i=0;i<2;i++){
				shut_lo.mant[i] = (byte)dedb[113+i];
			}
			isSHUTLOSet = true;
		}
		if (dedb.ContainsKey(115)){
			shut_hi.exp = (byte)dedb[115];
			for(i=0;i<2;i++){
				shut_hi.mant[i] = (byte)dedb[116+i];
			}
			if (isSHUTLOSet){
				shut_lohi_readflg = true;
			}
		}
		if (dedb.ContainsKey(118)){
			limit_lo.exp = (byte)dedb[118];
			for(i=0;i<2;i++){
				limit_lo.mant[i] = (byte)dedb[119+i];
			}
		}
		if (dedb.ContainsKey(121)){
			limit_hi.exp = (byte)dedb[121];
			for(i=0;i<2;i++){
				limit_hi.mant[i] =(byte) dedb[122+i];
			}
		}
		if (dedb.ContainsKey(144)){
			p_a_action= (byte)dedb[144];
		}
		if (dedb.ContainsKey(145)){
			flow_chara= (byte)dedb[145];
		}
		if (dedb.ContainsKey(146)){
			valve_chara= (byte)dedb[146];
		}
		if (dedb.ContainsKey(147)){
			control_conf= (byte)dedb[147];
		}
		// The seven gain values each raise their own readflg as soon as their three bytes are
		// copied.
		if (dedb.ContainsKey(148)){
			gpid_kp.exp = (byte)dedb[148];
			for(i=0;i<2;i++){
				gpid_kp.mant[i] = (byte)dedb[149+i];
			}
			gpid_kp_readflg = true;
		}
		if (dedb.ContainsKey(151)){
			gpid_ti.exp = (byte)dedb[151];
			for(i=0;i<2;i++){
				gpid_ti.mant[i] = (byte)dedb[152+i];
			}
			gpid_ti_readflg = true;
		}
		if (dedb.ContainsKey(154)){
			gpid_kd.exp = (byte)dedb[154];
			for(i=0;i<2;i++){
				gpid_kd.mant[i] = (byte)dedb[155+i];
			}
			gpid_kd_readflg = true;
		}
		if (dedb.ContainsKey(157)){
			gpid_gpe.exp = (byte)dedb[157];
			for(i=0;i<2;i++){
				gpid_gpe.mant[i] = (byte)dedb[158+i];
			}
			gpid_gpe_readflg = true;
		}
		if (dedb.ContainsKey(160)){
			gpid_gkp.exp = (byte)dedb[160];
			for(i=0;i<2;i++){
				gpid_gkp.mant[i] = (byte)dedb[161+i];
			}
			gpid_gkp_readflg = true;
		}
		if (dedb.ContainsKey(163)){
			gpid_gti.exp = (byte)dedb[163];
			for(i=0;i<2;i++){
				gpid_gti.mant[i] = (byte)dedb[164+i];
			}
			gpid_gti_readflg = true;
		}
		if (dedb.ContainsKey(166)){
			gpid_gkd.exp = (byte)dedb[166];
			for(i=0;i<2;i++){
				gpid_gkd.mant[i] = (byte)dedb[167+i];
			}
			gpid_gkd_readflg = true;
		}
		// gs and cs are the last two keys of every family table, at 254 and 255.
		if (dedb.ContainsKey(254)){
			gs=(byte)dedb[254];
		}
		if (dedb.ContainsKey(255)){
			cs=(byte)dedb[255];
		}
	}

	public void setSCTDatabase(Hashtable dedb)
	{
		// Fills the SCT items. Many offsets overlap those of other families: keys 128, 144 and
		// 160, for example, mean different items in the AVP and MAGNEW methods.
		int i;
		if (dedb.ContainsKey(22)){
			for(i=0;i<3;i++){
				status[i] = (byte)dedb[22 + i];
			}
		}
		if (dedb.ContainsKey(25)){
			eu = (byte)dedb[25];
			eu_readflg = true;
		}
		if (dedb.ContainsKey(26)){
			eulo.exp = (byte)dedb[26];
			for(i=0;i<2;i++){
				eulo.mant[i] = (byte)dedb[27+i];
			}
		}
		if (dedb.ContainsKey(29)){
			eyhi.exp = (byte)dedb[29];
			for(i=0;i<2;i++){
				eyhi.mant[i] = (byte)dedb[30+i];
			}
		}
		if (dedb.ContainsKey(32)){
			de_conf1= (byte)dedb[32];
		}
		if (dedb.ContainsKey(33)){
			de_conf2= (byte)dedb[33];
		}
		if (dedb.ContainsKey(34)){
			de_conf3= (byte)dedb[34];
		}
		if (dedb.ContainsKey(35)){
			de_conf4= (byte)dedb[35];
		}
		if (dedb.ContainsKey(36)){
			de_conf5= (byte)dedb[36];
		}
		// status2 and status3 are three-byte blocks, each with its own readflg, unlike status.
		if (dedb.ContainsKey(38)){
			for(i=0;i<3;i++){
				status2[i] = (byte)dedb[38 + i];
			}
			status2_readflg = true;
		}
		if (dedb.ContainsKey(41)){
			for(i=0;i<3;i++){
				status3[i] = (byte)dedb[41 + i];
			}
			status3_readflg = true;
		}
		if (dedb.ContainsKey(64)) {
			height.exp=(byte)dedb[64];
			for (i = 0; i < 2; i++) {
				height.mant[i] = (byte)dedb[65 + i];
			}
		}
		if (dedb.ContainsKey(67)) {
			lfcm=(byte)dedb[67];
			lfcm_readflg = true;
		}
		if (dedb.ContainsKey(68)) {
			lfcv.exp=(byte)dedb[68];
			for (i = 0; i < 2; i++) { 
				lfcv.mant[i] =(byte) dedb[69 + i];
			}
		}
		// Replaces the initial 0xff bytes of lfc_aux_value. No readflg is raised.
		if (dedb.ContainsKey(71)) {
			for(i=0;i<4;i++){
				lfc_aux_value[i] = (byte)dedb[71 + i];
			}
		}
		if (dedb.ContainsKey(80)) {
			for(i=0;i<8;i++){
				scratch1[i] = (byte)dedb[80 + i];
			}
			scratch1_readflg = true;
		}
		if (dedb.ContainsKey(88)) {
			for(i=0;i<8;i++){
				scratch2[i] = (byte)dedb[88 + i];
			}
			scratch2_readflg = true;
		}
		if (dedb.ContainsKey(96)) {
			for(i=0;i<8;i++){
				scratch3[i] = (byte)dedb[96 + i];
			}
			scratch3_readflg = true;
		}
		if (dedb.ContainsKey(104)) {
			for(i=0;i<8;i++){
				scratch4[i] = (byte)dedb[104 + i];
			}
			scratch4_readflg = true;
		}
		// The pp_ block begins here. Single-byte items and three-byte FLPs each raise their own
		// readflg.
		if (dedb.ContainsKey(128)) {
			pp_tr = (byte)dedb[128];
			pp_tr_readflg = true;
		}
		if (dedb.ContainsKey(129)) {
			pp_ref.exp = (byte)dedb[129];
			for (i = 0; i < 2; i++) {
				pp_ref.mant[i] = (byte)dedb[130 + i];
			}
			pp_ref_readflg = true;
		}
		if (dedb.ContainsKey(132)){
			pp_elv.exp = (byte)dedb[132];
			for(i=0;i<2;i++){
				pp_elv.mant[i] = (byte)dedb[133+i];
			}
			pp_elv_readflg = true;
		}
		if (dedb.ContainsKey(144)) {
			gas_type= (byte)dedb[144];
			gas_type_readflg = true;
		}
		if (dedb.ContainsKey(145)){
			gas_para1.exp = (byte)dedb[145];
			for(i=0;i<2;i++){
				gas_para1.mant[i] = (byte)dedb[146+i];
			}
			gas_para1_readflg = true;
		}
		if (dedb.ContainsKey(148)){
			gas_para2.exp = (byte)dedb[148];
			for(i=0;i<2;i++){
				gas_para2.mant[i] = (byte)dedb[149+i];
			}
			gas_para2_readflg = true;
		}
		if (dedb.ContainsKey(151)){
			gas_para3.exp = (byte)dedb[151];
			for(i=0;i<2;i++){
				gas_para3.mant[i] = (byte)dedb[152+i];
			}
			gas_para3_readflg = true;
		}
		if (dedb.ContainsKey(160)){
			pt_sv= (byte)dedb[160];
			pt_sv_readflg= true;
		}
		if (dedb.ContainsKey(161)){
			pt_ms= (byte)dedb[161];
			pt_ms_readflg= true;
		}
		if (dedb.ContainsKey(162)){
			pt_serial.exp = (byte)dedb[162];
			for(i=0;i<2;i++){
				pt_serial.mant[i] = (byte)dedb[163+i];
			}
			pt_serial_readflg = true;
		}
		if (dedb.ContainsKey(165)){
			pt_tr= (byte)dedb[165];
			pt_tr_readflg = true;
		}
		if (dedb.ContainsKey(166)){
			pt_ref.exp = (byte)dedb[166];
			for(i=0;i<2;i++){
				pt_ref.mant[i] = (byte)dedb[167+i];
			}
			pt_ref_readflg = true;
		}
		if (dedb.ContainsKey(169)){
			pt_elv.exp = (byte)dedb[169];
			for(i=0;i<2;i++){
				pt_elv.mant[i] = (byte)dedb[170+i];
			}
			pt_elv_readflg = true;
		}
		if (dedb.ContainsKey(172)){
			pt_sn= (byte)dedb[172];
			pt_sn_readflg= true;
		}
		// The keys jump to 203 here. The keys between 173 and 202 are not read by this method.
		if (dedb.ContainsKey(203)){
			pp_srl.exp = (byte)dedb[203];
			for(i=0;i<2;i++){
				pp_srl.mant[i] = (byte)dedb[204+i];
			}
			pp_srl_readflg = true;
		}
		if (dedb.ContainsKey(206)){
			pt_aux3.exp = (byte)dedb[206];
			for(i=0;i<2;i++){
				pt_aux3.mant[i] = (byte)dedb[207+i];
			}
			pt_aux3_readflg = true;
		}
		if (dedb.ContainsKey(212)){
			pp_lrl.exp = (byte)dedb[212];
			for(i=0;i<2;i++){
				pp_lrl.mant[i] = (byte)dedb[213+i];
			}
			pp_lrl_readflg = true;
		}
		if (dedb.ContainsKey(215)){
			pt_lrl.exp = (byte)dedb[215];
			for(i=0;i<2;i++){
				pt_lrl.mant[i] = (byte)dedb[216+i];
			}
			pt_lrl_readflg = true;
		}
		if (dedb.ContainsKey(221)){
			pp_unit= (byte)dedb[221];
			pp_unit_readflg= true;
		}
		if (dedb.ContainsKey(222)){
			pt_unit= (byte)dedb[222];
			pt_unit_readflg= true;
		}
		if (dedb.ContainsKey(224)){
			pp_cd= (byte)dedb[224];
			pp_cd_readflg= true;
		}
		if (dedb.ContainsKey(225)){
			pt_cd= (byte)dedb[225];
			pt_cd_readflg= true;
		}
		if (dedb.ContainsKey(227)){
			pp_lrv.exp = (byte)dedb[227];
			for(i=0;i<2;i++){
				pp_lrv.mant[i] = (byte)dedb[228+i];
			}
			pp_lrv_readflg = true;
		}
		if (dedb.ContainsKey(230)){
			pt_lrv.exp = (byte)dedb[230];
			for(i=0;i<2;i++){
				pt_lrv.mant[i] = (byte)dedb[231+i];
			}
			pt_lrv_readflg = true;
		}
		if (dedb.ContainsKey(236)){
			pp_span.exp = (byte)dedb[236];
			for(i=0;i<2;i++){
				pp_span.mant[i] = (byte)dedb[237+i];
			}
			pp_span_readflg = true;
		}
		if (dedb.ContainsKey(239)){
			pt_span.exp = (byte)dedb[239];
			for(i=0;i<2;i++){
				pt_span.mant[i] = (byte)dedb[240+i];
			}
			pt_span_readflg = true;
		}
		if (dedb.ContainsKey(245)){
			pp_url.exp = (byte)dedb[245];
			for(i=0;i<2;i++){
				pp_url.mant[i] = (byte)dedb[246+i];
			}
			pp_url_readflg = true;
		}
		if (dedb.ContainsKey(248)){
			pt_url.exp = (byte)dedb[248];
			for(i=0;i<2;i++){
				pt_url.mant[i] = (byte)dedb[249+i];
			}
			pt_url_readflg = true;
		}

		// Read last, after all device-specific items.
		if (dedb.ContainsKey(254)){
			gs=(byte)dedb[254];
		}
		if (dedb.ContainsKey(255)){
			cs=(byte)dedb[255];
		}
	}
	//DSTJ
	public void setDSTJDatabase(Hashtable dedb)
	{
		// The DSTJ layout. setPTGDatabase and setALTJDatabase read exactly the same keys into the
		// same fields.
		int i;
		if (dedb.ContainsKey(22)){
			for(i=0;i<3;i++){
				status[i] = (byte)dedb[22 + i];
			}
		}
		if (dedb.ContainsKey(25)){
			eu = (byte)dedb[25];
			eu_readflg = true;
		}
		if (dedb.ContainsKey(26)){
			eulo.exp = (byte)dedb[26];
			for(i=0;i<2;i++){
				eulo.mant[i] = (byte)dedb[27+i];
			}
		}
		if (dedb.ContainsKey(29)){
			eyhi.exp = (byte)dedb[29];
			for(i=0;i<2;i++){
				eyhi.mant[i] = (byte)dedb[30+i];
			}
		}
		if (dedb.ContainsKey(32)){
			de_conf1= (byte)dedb[32];
		}
		if (dedb.ContainsKey(33)){
			de_conf2= (byte)dedb[33];
		}
		if (dedb.ContainsKey(34)){
			de_conf3= (byte)dedb[34];
		}
		if (dedb.ContainsKey(35)){
			de_conf4= (byte)dedb[35];
		}
		if (dedb.ContainsKey(36)){
			de_conf5= (byte)dedb[36];
		}
		// A single byte at key 37. The AVP and SCT methods do not read this key.
		if (dedb.ContainsKey(37)){
			exp_trn_type= (byte)dedb[37];
		}

		if (dedb.ContainsKey(64)) {
			height.exp=(byte)dedb[64];
			for (i = 0; i < 2; i++) {
				height.mant[i] = (byte)dedb[65 + i];
			}
		}
		if (dedb.ContainsKey(67)) {
			lfcm=(byte)dedb[67];
			lfcm_readflg = true;
		}
		if (dedb.ContainsKey(68)) {
			lfcv.exp=(byte)dedb[68];
			for (i = 0; i < 2; i++) { 
				lfcv.mant[i] =(byte) dedb[69 + i];
			}
		}
		if (dedb.ContainsKey(71)) {
			for(i=0;i<4;i++){
				lfc_aux_value[i] = (byte)dedb[71 + i];
			}
		}
		if (dedb.ContainsKey(80)) {
			for(i=0;i<8;i++){
				scratch1[i] = (byte)dedb[80 + i];
			}
			scratch1_readflg = true;
		}
		if (dedb.ContainsKey(88)) {
			for(i=0;i<8;i++){
				scratch2[i] = (byte)dedb[88 + i];
			}
			scratch2_readflg = true;
		}
		if (dedb.ContainsKey(96)) {
			for(i=0;i<8;i++){
				scratch3[i] = (byte)dedb[96 + i];
			}
			scratch3_readflg = true;
		}
		if (dedb.ContainsKey(104)) {
			for(i=0;i<8;i++){
				scratch4[i] = (byte)dedb[104 + i];
			}
			scratch4_readflg = true;
		}
		// A three-byte FLP at key 195. No flag is raised for it.
		if (dedb.ContainsKey(195)){
			pv1damping.exp = (byte)dedb[195];
			for(i=0;i<2;i++){
				pv1damping.mant[i] = (byte)dedb[196+i];
			}
		}

		if (dedb.ContainsKey(254)){
			gs=(byte)dedb[254];
		}

		if (dedb.ContainsKey(255)){
			cs=(byte)dedb[255];
		}
	}
	public void setATTDatabase(Hashtable dedb)
	{
		// The ATT layout: status, the configuration bytes, the scratch blocks, and three FLPs at
		// keys 115, 118 and 121.
		int i;

		if (dedb.ContainsKey(22)){
			for(i=0;i<3;i++){
				status[i] = (byte)dedb[22 + i];
			}
		}
		if (dedb.ContainsKey(32)){
			de_conf1= (byte)dedb[32];
		}
		if (dedb.ContainsKey(33)){
			de_conf2= (byte)dedb[33];
		}
		if (dedb.ContainsKey(34)){
			de_conf3= (byte)dedb[34];
		}
		if (dedb.ContainsKey(35)){
			de_conf4= (byte)dedb[35];
		}
		if (dedb.ContainsKey(36)){
			de_conf5= (byte)dedb[36];
		}
		if (dedb.ContainsKey(80)) {
			for(i=0;i<8;i++){
				scratch1[i] = (byte)dedb[80 + i];
			}
			scratch1_readflg = true;
		}
		if (dedb.ContainsKey(88)) {
			for(i=0;i<8;i++){
				scratch2[i] = (byte)dedb[88 + i];
			}
			scratch2_readflg = true;
		}
		if (dedb.ContainsKey(96)) {
			for(i=0;i<8;i++){
				scratch3[i] = (byte)dedb[96 + i];
			}
			scratch3_readflg = true;
		}
		if (dedb.ContainsKey(104)) {
			for(i=0;i<8;i++){
				scratch4[i] = (byte)dedb[104 + i];
			}
			scratch4_readflg = true;
		}
		// None of the three ATT FLPs raises a flag.
		if (dedb.ContainsKey(115)){
			ecjt.exp = (byte)dedb[115];
			for(i=0;i<2;i++){
				ecjt.mant[i] = (byte)dedb[116+i];
			}
		}
		if (dedb.ContainsKey(118)){
			pv_highest.exp = (byte)dedb[118];
			for(i=0;i<2;i++){
				pv_highest.mant[i] = (byte)dedb[119+i];
			}
		}
		if (dedb.ContainsKey(121)){
			pv_lowest.exp = (byte)dedb[121];
			for(i=0;i<2;i++){
				pv_lowest.mant[i] = (byte)dedb[122+i];
			}
		}

		if (dedb.ContainsKey(254)){
			gs=(byte)dedb[254];
		}
		if (dedb.ContainsKey(255)){
			cs=(byte)dedb[255];
		}

	}
	public void setPTGDatabase(Hashtable dedb)
	{
		// Reads the same keys into the same fields as setDSTJDatabase.
		int i;

		if (dedb.ContainsKey(22)){
			for(i=0;i<3;i++){
				status[i] = (byte)dedb[22 + i];
			}
		}
		if (dedb.ContainsKey(25)){
			eu = (byte)dedb[25];
			eu_readflg = true;
		}
		if (dedb.ContainsKey(26)){
			eulo.exp = (byte)dedb[26];
			for(i=0;i<2;i++){
				eulo.mant[i] = (byte)dedb[27+i];
			}
		}
		if (dedb.ContainsKey(29)){
			eyhi.exp = (byte)dedb[29];
			for(i=0;i<2;i++){
				eyhi.mant[i] = (byte)dedb[30+i];
			}
		}
		if (dedb.ContainsKey(32)){
			de_conf1= (byte)dedb[32];
		}
		if (dedb.ContainsKey(33)){
			de_conf2= (byte)dedb[33];
		}
		if (dedb.ContainsKey(34)){
			de_conf3= (byte)dedb[34];
		}
		if (dedb.ContainsKey(35)){
			de_conf4= (byte)dedb[35];
		}
		if (dedb.ContainsKey(36)){
			de_conf5= (byte)dedb[36];
		}
		if (dedb.ContainsKey(37)){
			exp_trn_type= (byte)dedb[37];
		}
		if (dedb.ContainsKey(64)) {
			height.exp=(byte)dedb[64];
			for (i = 0; i < 2; i++) {
				height.mant[i] = (byte)dedb[65 + i];
			}
		}
		if (dedb.ContainsKey(67)) {
			lfcm=(byte)dedb[67];
			lfcm_readflg = true;
		}
		if (dedb.ContainsKey(68)) {
			lfcv.exp=(byte)dedb[68];
			for (i = 0; i < 2; i++) { 
				lfcv.mant[i] =(byte) dedb[69 + i];
			}
		}
		if (dedb.ContainsKey(71)) {
			for(i=0;i<4;i++){
				lfc_aux_value[i] = (byte)dedb[71 + i];
			}
		}
		if (dedb.ContainsKey(80)) {
			for(i=0;i<8;i++){
				scratch1[i] = (byte)dedb[80 + i];
			}
			scratch1_readflg = true;
		}
		if (dedb.ContainsKey(88)) {
			for(i=0;i<8;i++){
				scratch2[i] = (byte)dedb[88 + i];
			}
			scratch2_readflg = true;
		}
		if (dedb.ContainsKey(96)) {
			for(i=0;i<8;i++){
				scratch3[i] = (byte)dedb[96 + i];
			}
			scratch3_readflg = true;
		}
		if (dedb.ContainsKey(104)) {
			for(i=0;i<8;i++){
				scratch4[i] = (byte)dedb[104 + i];
			}
			scratch4_readflg = true;
		}
		if (dedb.ContainsKey(195)){
			pv1damping.exp = (byte)dedb[195];
			for(i=0;i<2;i++){
				pv1damping.mant[i] = (byte)dedb[196+i];
			}
		}

		if (dedb.ContainsKey(254)){
			gs=(byte)dedb[254];
		}
		if (dedb.ContainsKey(255)){
			cs=(byte)dedb[255];
		}
	}
	public void setMAGNEWDatabase(Hashtable dedb)
	{
		// The MAGNEW layout. Key 25 holds sv instead of eu, and the block from key 112 holds
		// mostly single bytes and byte arrays instead of FLPs.
		int i;

		if (dedb.ContainsKey(22)){
			for(i=0;i<3;i++){
				status[i] = (byte)dedb[22 + i];
			}
		}
		// A three-byte FLP at keys 25 to 27. Because this layout puts sv there, eulo is not read
		// from key 26.
		if (dedb.ContainsKey(25)){
			sv.exp = (byte)dedb[25];
			for(i=0;i<2;i++){
				sv.mant[i] = (byte)dedb[26+i];
			}
			sv_readflg = true;
		}
		if (dedb.ContainsKey(32)){
			de_conf1= (byte)dedb[32];
		}
		if (dedb.ContainsKey(33)){
			de_conf2= (byte)dedb[33];
		}
		if (dedb.ContainsKey(34)){
			de_conf3= (byte)dedb[34];
		}
		if (dedb.ContainsKey(35)){
			de_conf4= (byte)dedb[35];
		}
		if (dedb.ContainsKey(36)){
			de_conf5= (byte)dedb[36];
		}
		if (dedb.ContainsKey(80)) {
			for(i=0;i<8;i++){
				scratch1[i] = (byte)dedb[80 + i];
			}
			scratch1_readflg = true;
		}
		if (dedb.ContainsKey(88)) {
			for(i=0;i<8;i++){
				scratch2[i] = (byte)dedb[88 + i];
			}
			scratch2_readflg = true;
		}
		if (dedb.ContainsKey(96)) {
			for(i=0;i<8;i++){
				scratch3[i] = (byte)dedb[96 + i];
			}
			scratch3_readflg = true;
		}
		if (dedb.ContainsKey(104)) {
			for(i=0;i<8;i++){
				scratch4[i] = (byte)dedb[104 + i];
			}
			scratch4_readflg = true;
		}
		// Single bytes at keys 112 to 115, each with its own readflg.
		if (dedb.ContainsKey(112)){
			hi_limit2 = (byte)dedb[112];
			hi_limit2_readflg = true;
		}
		if (dedb.ContainsKey(113)){
			lo_limit2 = (byte)dedb[113];
			lo_limit2_readflg = true;
		}
		if (dedb.ContainsKey(114)) {
			io_range = (byte)dedb[114];
			io_range_readflg = true;
		}
		if (dedb.ContainsKey(115)) {
			hw_conf = (byte)dedb[115];
			hw_conf_readflg = true;
		}
		// The multi-byte blocks are copied into the existing arrays. Their lengths (8, 2, 2 and 5)
		// match those arrays' initializers.
		if (dedb.ContainsKey(116)) {
			for(i=0;i<8;i++){
				err_hist[i] = (byte)dedb[116 + i];
			}
			err_hist_readflg = true;
		}
		if (dedb.ContainsKey(124)) {
			for(i=0;i<2;i++){
				ex_totalizer[i] = (byte)dedb[124 + i];
			}
			ex_totalizer_readflg = true;
		}
		if (dedb.ContainsKey(126)) {
			for(i=0;i<2;i++){
				ex_pr_cnt[i] = (byte)dedb[126 + i];
			}
			ex_pr_cnt_readflg = true;
		}
		if (dedb.ContainsKey(128)) {
			for(i=0;i<5;i++){
				total_restart[i] = (byte)dedb[128 + i];
			}
			total_restart_readflg = true;
		}
		if (dedb.ContainsKey(144)) {
			dio_status = (byte)dedb[144];
			dio_status_readflg = true;
		}
		if (dedb.ContainsKey(145)) {
			unit = (byte)dedb[145];
			unit_readflg = true;
		}
		// Writes the shared span FLP in place without touching lrv_span_readflg.
		if (dedb.ContainsKey(146)){
			span.exp = (byte)dedb[146];
			for (i = 0; i < 2; i++) {
				span.mant[i] = (byte)dedb[147 + i];
			}
		}
		if (dedb.ContainsKey(149)){
			span2.exp = (byte)dedb[149];
			for (i = 0; i < 2; i++) {
				span2.mant[i] = (byte)dedb[150 + i];
			}
			span2_readflg = true;
		}
		if (dedb.ContainsKey(152)) {
			for(i=0;i<3;i++){
				func_set[i] = (byte)dedb[152 + i];
			}
			func_set_readflg = true;
		}
		if (dedb.ContainsKey(155)) {
			for(i=0;i<3;i++){
				pr_cnt[i] = (byte)dedb[155 + i];
			}
			pr_cnt_readflg = true;
		}
		if (dedb.ContainsKey(158)) {
			for(i=0;i<6;i++){
				pulse_conf[i] = (byte)dedb[158 + i];
			}
			pulse_conf_readflg = true;
		}
		// totalizer1 is an FLP, while totalizer2 at key 167 is a three-byte array.
		if (dedb.ContainsKey(164)){
			totalizer1.exp = (byte)dedb[164];
			for (i = 0; i < 2; i++) {
				totalizer1.mant[i] = (byte)dedb[165 + i];
			}
			totalizer1_readflg = true;
		}
		if (dedb.ContainsKey(167)) {
			for(i=0;i<3;i++){
				totalizer2[i] = (byte)dedb[167 + i];
			}
			totalizer2_readflg = true;
		}
		if (dedb.ContainsKey(170)) {
			for(i=0;i<4;i++){
				pulse_output[i] = (byte)dedb[170 + i];
			}
			pulse_output_readflg = true;
		}
		if (dedb.ContainsKey(174)) {
			for(i=0;i<5;i++){
				detector[i] = (byte)dedb[174 + i];
			}
			detector_readflg = true;
		}
		if (dedb.ContainsKey(179)) {
			for(i=0;i<5;i++){
				alarm_conf[i] = (byte)dedb[179 + i];
			}
			alarm_conf_readflg = true;
		}
		if (dedb.ContainsKey(184)) {
			fs_dir = (byte)dedb[184];
			fs_dir_readflg = true;
		}
		if (dedb.ContainsKey(185)){
			sg.exp = (byte)dedb[185];
			for (i = 0; i < 2; i++) {
				sg.mant[i] = (byte)dedb[186 + i];
			}
			sg_readflg = true;
		}
		if (dedb.ContainsKey(188)) {
			p_eu = (byte)dedb[188];
			p_eu_readflg = true;
		}
		if (dedb.ContainsKey(189)){
			coef.exp = (byte)dedb[189];
			for (i = 0; i < 2; i++) {
				coef.mant[i] = (byte)dedb[190 + i];
			}
			coef_readflg = true;
		}
		if (dedb.ContainsKey(192)){
			real_pulse_width.exp = (byte)dedb[192];
			for (i = 0; i < 2; i++) {
				real_pulse_width.mant[i] = (byte)dedb[193 + i];
			}
			real_pulse_width_readflg = true;
		}
		// Keys 195 to 197 mean real_damp in this layout and pv1damping in the DSTJ, PTG and ALTJ
		// layouts.
		if (dedb.ContainsKey(195)){
			real_damp.exp = (byte)dedb[195];
			for (i = 0; i < 2; i++) {
				real_damp.mant[i] = (byte)dedb[196 + i];
			}
			real_damp_readflg = true;
		}

		if (dedb.ContainsKey(254)){
			gs=(byte)dedb[254];
		}
		if (dedb.ContainsKey(255)){
			cs=(byte)dedb[255];
		}
	}

	public void setALTJDatabase(Hashtable dedb)
	{
		// Reads the same keys into the same fields as setDSTJDatabase.
		int i;

		if (dedb.ContainsKey(22)){
			for(i=0;i<3;i++){
				status[i] = (byte)dedb[22 + i];
			}
		}
		if (dedb.ContainsKey(25)){
			eu = (byte)dedb[25];
			eu_readflg = true;
		}
		if (dedb.ContainsKey(26)){
			eulo.exp = (byte)dedb[26];
			for(i=0;i<2;i++){
				eulo.mant[i] = (byte)dedb[27+i];
			}
		}
		if (dedb.ContainsKey(29)){
			eyhi.exp = (byte)dedb[29];
			for(i=0;i<2;i++){
				eyhi.mant[i] = (byte)dedb[30+i];
			}
		}
		if (dedb.ContainsKey(32)){
			de_conf1= (byte)dedb[32];
		}
		if (dedb.ContainsKey(33)){
			de_conf2= (byte)dedb[33];
		}
		if (dedb.ContainsKey(34)){
			de_conf3= (byte)dedb[34];
		}
		if (dedb.ContainsKey(35)){
			de_conf4= (byte)dedb[35];
		}
		if (dedb.ContainsKey(36)){
			de_conf5= (byte)dedb[36];
		}
		if (dedb.ContainsKey(37)){
			exp_trn_type= (byte)dedb[37];
		}
		if (dedb.ContainsKey(64)) {
			height.exp=(byte)dedb[64];
			for (i = 0; i < 2; i++) {
				height.mant[i] = (byte)dedb[65 + i];
			}
		}
		if (dedb.ContainsKey(67)) {
			lfcm=(byte)dedb[67];
			lfcm_readflg = true;
		}
		if (dedb.ContainsKey(68)) {
			lfcv.exp=(byte)dedb[68];
			for (i = 0; i < 2; i++) { 
				lfcv.mant[i] =(byte) dedb[69 + i];
			}
		}
		if (dedb.ContainsKey(71)) {
			for(i=0;i<4;i++){
				lfc_aux_value[i] = (byte)dedb[71 + i];
			}
		}
		if (dedb.ContainsKey(80)) {
			for(i=0;i<8;i++){
				scratch1[i] = (byte)dedb[80 + i];
			}
			scratch1_readflg = true;
		}
		if (dedb.ContainsKey(88)) {
			for(i=0;i<8;i++){
				scratch2[i] = (byte)dedb[88 + i];
			}
			scratch2_readflg = true;
		}
		if (dedb.ContainsKey(96)) {
			for(i=0;i<8;i++){
				scratch3[i] = (byte)dedb[96 + i];
			}
			scratch3_readflg = true;
		}
		if (dedb.ContainsKey(104)) {
			for(i=0;i<8;i++){
				scratch4[i] = (byte)dedb[104 + i];
			}
			scratch4_readflg = true;
		}
		if (dedb.ContainsKey(195)){
			pv1damping.exp = (byte)dedb[195];
			for(i=0;i<2;i++){
				pv1damping.mant[i] = (byte)dedb[196+i];
			}
		}

		if (dedb.ContainsKey(254)){
			gs=(byte)dedb[254];
		}
		if (dedb.ContainsKey(255)){
			cs=(byte)dedb[255];
		}
	}
	public string getTypeRangeOfURL()
	{
		// Returns a two-character uppercase hex code made of bit 5 of type_range followed by its
		// low four bits.
		string result = "";
		int i = 0;
		int j = 0;

		// Isolates bit 5, so i is 0 or 1. Bits 4, 6 and 7 never affect the result.
		i = (type_range & 0x20) >> 5;
		// Takes the low four bits, giving a value from 0 to 15.
		j = type_range & 0x0F;

		// "X" prints each part as one uppercase hex digit. For example, 0x2F gives "1F" and 0x03
		// gives "03", so the code always has two characters.
		result = i.ToString("X") + j.ToString("X");
		return result;
	}
	public double get_URL()
	{
		// Used only as the divisor for code "00", so that case yields 400.
		double result = 1.0;

		// The divisor for codes "01" to "06". For example, code "01" gives 100 / 0.036127294,
		// which is about 2768.
		double a100 = 0.036127294;

		double num = 0.0;
		string s = "";

		s = getTypeRangeOfURL();

		// Only codes "00" to "06" set num. Every other code, including any with bit 5 set, falls
		// through and returns 0.0.
		switch (s) {
			case "00":
				num = 400.0 / result;
				break;
			case "01":
				num = 100.0 / a100;
				break;
			
			case "02":
				num = 500.0 / a100;
				break;
			
			case "03":
				num = 1500.0 / a100;
				break;
			
			case "04":
				num = 6000.0 / a100;
				break;
			
			case "05":
				num = 10000.0 / a100;
				break;
			
			case "06":
				num = 3000.0 / a100;
				break;
	
		}
		// setDatabase wraps this result in an FLP for url whenever the type-range code is not
		// "1F".
		return num;
	}
}
}
