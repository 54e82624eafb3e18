/*
 * Defines five binary protocol messages. Three are requests carrying a player_request_info and a
 * player_money_info, and two are answers carrying a short result, a player_answer_info and a
 * payload object. Each class writes its fields in one fixed order in Serialize and reads them in
 * the same order in Deserialize through the Internal helpers, returning false at the first field
 * that fails. The copy constructor, Clone and CopyFrom all go through MergeFrom, which takes the
 * source's nested objects by reference, so a copy and its source share them. Every instance
 * reports the one static TypeInfo of its class.
 */
using System.IO;
using PelteRa.NET.Wave;

namespace tellalix.protocol
{
//////////////////////////////////////////////////////////////////////////
public class gc_ls_player_ext_tutorial_set_req : IObjectBase
{
	/// <summary>
	/// Both nested objects start non-null, and Clear empties them in place rather than replacing
	/// them. Setters must therefore not be given null, because Clear calls into these objects
	/// directly.
	/// </summary>
	player_request_info requestInfo_ = new player_request_info();
	player_money_info moneyInfo_ = new player_money_info();

	public gc_ls_player_ext_tutorial_set_req() {}

	/// <summary>
	/// The freshly created default nested objects are replaced by the source's own instances, so
	/// this copy and the source share requestInfo_ and moneyInfo_ from here on.
	/// </summary>
	public gc_ls_player_ext_tutorial_set_req( gc_ls_player_ext_tutorial_set_req from )
	{
		MergeFrom( from );
	}

	/// <summary>
	/// RuntimeTypeInfo returns this same object, so the type is identified by this TypeInfo and not
	/// by the C# type; its name string uses the revol.protocol prefix rather than this file's
	/// namespace.
	/// </summary>
	private static TypeInfo gc_ls_player_ext_tutorial_set_reqTypeInfo_ = new TypeInfo( 21634337, 1, "revol.protocol.gc_ls_player_ext_tutorial_set_req" );
	public static new TypeInfo StaticTypeInfo()
	{
		return gc_ls_player_ext_tutorial_set_reqTypeInfo_;
	}

	public new TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	/// <summary>
	/// Returns an empty message of the same type; unlike Clone, nothing is taken from this
	/// instance.
	/// </summary>
	public new IObjectBase NewInstance()
	{
		return new gc_ls_player_ext_tutorial_set_req();
	}

	/// <summary>
	/// A shallow copy: the clone holds the same nested objects as this message, so changing one
	/// through a getter changes the other.
	/// </summary>
	public new IObjectBase Clone()
	{
		return new gc_ls_player_ext_tutorial_set_req(this);
	}

	/// <summary>
	/// Because the nested objects are emptied in place, any other message that shares them through
	/// MergeFrom or Clone sees them emptied too.
	/// </summary>
	public void Clear()
	{
		requestInfo_.Clear();
		moneyInfo_.Clear();
	}

	/// <summary>
	/// No field is required, so this check never rejects a message whatever its contents.
	/// </summary>
	public bool Initialized()
	{
		return true;
	}

	/// <summary>
	/// Adds up the helper-reported size of each field, taken in the same order in which Serialize
	/// writes them.
	/// </summary>
	public int Size()
	{
		int __n__ = 0;

		__n__ += Internal.Size( requestInfo_ );
		__n__ += Internal.Size( moneyInfo_ );

		return __n__;
	}

	/// <summary>
	/// A message of another type makes the cast throw InvalidCastException. A null passes the cast
	/// and only fails inside MergeFrom, after Clear has already emptied this message.
	/// </summary>
	public void CopyFrom( IObjectBase from )
	{
		CopyFrom( ( gc_ls_player_ext_tutorial_set_req )from );
	}

	/// <summary>
	/// Without this guard, Clear would empty the shared nested objects and MergeFrom would then
	/// assign those same emptied objects back, losing all data.
	/// </summary>
	public void CopyFrom( gc_ls_player_ext_tutorial_set_req from )
	{
		if( from == this )
			return;

		Clear();
		MergeFrom( from );
	}

	public void MergeFrom( IObjectBase from )
	{
		MergeFrom( ( gc_ls_player_ext_tutorial_set_req )from );
	}

	/// <summary>
	/// Despite the name, each field is overwritten with the source's instance rather than combined
	/// with the current value.
	/// </summary>
	public void MergeFrom( gc_ls_player_ext_tutorial_set_req from )
	{
		if( from == this )
			return;

		SetRequestInfo( from.GetRequestInfo() );
		SetMoneyInfo( from.GetMoneyInfo() );
	}

	/// <summary>
	/// The wire layout is requestInfo_ followed by moneyInfo_. If the second write fails, the bytes
	/// of the first are already in the stream.
	/// </summary>
	public bool Serialize( Stream stream )
	{
		BinaryWriter __os__ = new BinaryWriter( stream );

		if( !Internal.Serialize( __os__, requestInfo_ ) )
			return false;
		if( !Internal.Serialize( __os__, moneyInfo_ ) )
			return false;

		return true;
	}

	/// <summary>
	/// Fields are read into the existing nested objects. On a false return, the fields read before
	/// the failure are already overwritten and the stream has advanced past them.
	/// </summary>
	public bool Deserialize( Stream stream )
	{
		BinaryReader __is__ = new BinaryReader( stream );

		if( !Internal.Deserialize( __is__, requestInfo_ ) )
			return false;
		if( !Internal.Deserialize( __is__, moneyInfo_ ) )
			return false;

		return true;
	}

	/// <summary>
	/// Returns the live instance, so edits made through it change this message and any message that
	/// shares the object.
	/// </summary>
	public player_request_info GetRequestInfo() {
		return requestInfo_;
	}

	public void SetRequestInfo( player_request_info value ) {
		requestInfo_ = value;
	}

	public player_money_info GetMoneyInfo() {
		return moneyInfo_;
	}

	public void SetMoneyInfo( player_money_info value ) { 
		moneyInfo_ = value;
	}
}

//////////////////////////////////////////////////////////////////////////
public class gc_ls_player_ext_tutorial_set_ans : IObjectBase
{
	/// <summary>
	/// Defaults to 0, and Clear resets it to 0.
	/// </summary>
	short result_;
	player_answer_info answerInfo_ = new player_answer_info();
	player_card_table_info cardTableInfo_ = new player_card_table_info();

	public gc_ls_player_ext_tutorial_set_ans() {}

	/// <summary>
	/// result_ is copied by value, while both nested objects are shared with the source.
	/// </summary>
	public gc_ls_player_ext_tutorial_set_ans( gc_ls_player_ext_tutorial_set_ans from )
	{
		MergeFrom( from );
	}

	private static TypeInfo gc_ls_player_ext_tutorial_set_ansTypeInfo_ = new TypeInfo( 21636019, 1, "revol.protocol.gc_ls_player_ext_tutorial_set_ans" );
	public static new TypeInfo StaticTypeInfo()
	{
		return gc_ls_player_ext_tutorial_set_ansTypeInfo_;
	}

	public new TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public new IObjectBase NewInstance()
	{
		return new gc_ls_player_ext_tutorial_set_ans();
	}

	public new IObjectBase Clone()
	{
		return new gc_ls_player_ext_tutorial_set_ans(this);
	}

	public void Clear()
	{
		// Only result_ is reset by assignment. The two nested objects are emptied in place, which
		// also affects any message that shares them.
		result_ = 0;
		answerInfo_.Clear();
		cardTableInfo_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int __n__ = 0;

		// Adds up the sizes in wire order: result_, then answerInfo_, then cardTableInfo_.
		__n__ += Internal.Size( result_ );
		__n__ += Internal.Size( answerInfo_ );
		__n__ += Internal.Size( cardTableInfo_ );

		return __n__;
	}

	public void CopyFrom( IObjectBase from )
	{
		CopyFrom( ( gc_ls_player_ext_tutorial_set_ans )from );
	}

	/// <summary>
	/// The same self-guard as in the request: clearing first and then merging from itself would
	/// leave the shared nested objects empty.
	/// </summary>
	public void CopyFrom( gc_ls_player_ext_tutorial_set_ans from )
	{
		if( from == this )
			return;

		Clear();
		MergeFrom( from );
	}

	public void MergeFrom( IObjectBase from )
	{
		MergeFrom( ( gc_ls_player_ext_tutorial_set_ans )from );
	}

	/// <summary>
	/// After this, SetResult on either message leaves the other unchanged, but edits to answerInfo_
	/// or cardTableInfo_ show in both.
	/// </summary>
	public void MergeFrom( gc_ls_player_ext_tutorial_set_ans from )
	{
		if( from == this )
			return;

		SetResult( from.GetResult() );
		SetAnswerInfo( from.GetAnswerInfo() );
		SetCardTableInfo( from.GetCardTableInfo() );
	}

	/// <summary>
	/// The order must match Deserialize exactly: the short result_ first, then the two nested
	/// objects.
	/// </summary>
	public bool Serialize( Stream stream )
	{
		BinaryWriter __os__ = new BinaryWriter( stream );

		if( !Internal.Serialize( __os__, result_ ) )
			return false;
		if( !Internal.Serialize( __os__, answerInfo_ ) )
			return false;
		if( !Internal.Serialize( __os__, cardTableInfo_ ) )
			return false;

		return true;
	}

	public bool Deserialize( Stream stream )
	{
		BinaryReader __is__ = new BinaryReader( stream );

		// An out argument must be assigned before the call returns normally, so result_ is
		// overwritten even when this read reports false.
		if( !Internal.Deserialize( __is__, out result_ ) )
			return false;
		if( !Internal.Deserialize( __is__, answerInfo_ ) )
			return false;
		if( !Internal.Deserialize( __is__, cardTableInfo_ ) )
			return false;

		return true;
	}

	public short GetResult() {
		return result_;
	}

	public void SetResult( short value ) {
		result_ = value;
	}

	public player_answer_info GetAnswerInfo() {
		return answerInfo_;
	}

	public void SetAnswerInfo( player_answer_info value ) {
		answerInfo_ = value;
	}

	/// <summary>
	/// Returns the live payload object and not a copy.
	/// </summary>
	public player_card_table_info GetCardTableInfo() {
		return cardTableInfo_;
	}

	public void SetCardTableInfo( player_card_table_info value ) { 
		cardTableInfo_ = value;
	}
}

//////////////////////////////////////////////////////////////////////////
public class gc_ls_player_car_collection_req : IObjectBase
{
	/// <summary>
	/// Serialize writes the same layout as the tutorial request, so equal contents produce
	/// identical bytes. The message type cannot be told from the payload alone and has to come from
	/// this class's TypeInfo.
	/// </summary>
	player_request_info requestInfo_ = new player_request_info();
	player_money_info moneyInfo_ = new player_money_info();

	public gc_ls_player_car_collection_req() {}

	public gc_ls_player_car_collection_req( gc_ls_player_car_collection_req from )
	{
		// Shares the source's nested objects, as in the other copy constructors.
		MergeFrom( from );
	}

	private static TypeInfo gc_ls_player_car_collection_reqTypeInfo_ = new TypeInfo( 66911777, 1, "revol.protocol.gc_ls_player_car_collection_req" );
	public static new TypeInfo StaticTypeInfo()
	{
		return gc_ls_player_car_collection_reqTypeInfo_;
	}

	public new TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public new IObjectBase NewInstance()
	{
		return new gc_ls_player_car_collection_req();
	}

	public new IObjectBase Clone()
	{
		return new gc_ls_player_car_collection_req(this);
	}

	/// <summary>
	/// Nested objects are emptied in place, not replaced with new ones.
	/// </summary>
	public void Clear()
	{
		requestInfo_.Clear();
		moneyInfo_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int __n__ = 0;

		__n__ += Internal.Size( requestInfo_ );
		__n__ += Internal.Size( moneyInfo_ );

		return __n__;
	}

	public void CopyFrom( IObjectBase from )
	{
		CopyFrom( ( gc_ls_player_car_collection_req )from );
	}

	/// <summary>
	/// Casting null reaches here as a null argument, and Clear runs before MergeFrom dereferences
	/// it.
	/// </summary>
	public void CopyFrom( gc_ls_player_car_collection_req from )
	{
		if( from == this )
			return;

		Clear();
		MergeFrom( from );
	}

	public void MergeFrom( IObjectBase from )
	{
		MergeFrom( ( gc_ls_player_car_collection_req )from );
	}

	/// <summary>
	/// Assigns the source's instances, so both messages then hold the same objects.
	/// </summary>
	public void MergeFrom( gc_ls_player_car_collection_req from )
	{
		if( from == this )
			return;

		SetRequestInfo( from.GetRequestInfo() );
		SetMoneyInfo( from.GetMoneyInfo() );
	}

	/// <summary>
	/// Writes requestInfo_ and then moneyInfo_, stopping at the first failure.
	/// </summary>
	public bool Serialize( Stream stream )
	{
		BinaryWriter __os__ = new BinaryWriter( stream );

		if( !Internal.Serialize( __os__, requestInfo_ ) )
			return false;
		if( !Internal.Serialize( __os__, moneyInfo_ ) )
			return false;

		return true;
	}

	/// <summary>
	/// Reads in the order Serialize wrote; a partial read leaves earlier fields already replaced.
	/// </summary>
	public bool Deserialize( Stream stream )
	{
		BinaryReader __is__ = new BinaryReader( stream );

		if( !Internal.Deserialize( __is__, requestInfo_ ) )
			return false;
		if( !Internal.Deserialize( __is__, moneyInfo_ ) )
			return false;

		return true;
	}

	public player_request_info GetRequestInfo() {
		return requestInfo_;
	}

	public void SetRequestInfo( player_request_info value ) {
		requestInfo_ = value;
	}

	public player_money_info GetMoneyInfo() {
		return moneyInfo_;
	}

	public void SetMoneyInfo( player_money_info value ) { 
		moneyInfo_ = value;
	}
}

//////////////////////////////////////////////////////////////////////////
public class gc_ls_player_car_collection_ans : IObjectBase
{
	/// <summary>
	/// Shares its layout head with the tutorial answer: a short result and an answer info, followed
	/// here by the brand collection payload.
	/// </summary>
	short result_;
	player_answer_info answerInfo_ = new player_answer_info();
	player_car_brand_collection_info carBrandCollectionInfo_ = new player_car_brand_collection_info();

	public gc_ls_player_car_collection_ans() {}

	public gc_ls_player_car_collection_ans( gc_ls_player_car_collection_ans from )
	{
		MergeFrom( from );
	}

	/// <summary>
	/// The distinct TypeInfo is what separates this answer from the tutorial answer, whose first
	/// two fields serialize the same way.
	/// </summary>
	private static TypeInfo gc_ls_player_car_collection_ansTypeInfo_ = new TypeInfo( 66896563, 1, "revol.protocol.gc_ls_player_car_collection_ans" );
	public static new TypeInfo StaticTypeInfo()
	{
		return gc_ls_player_car_collection_ansTypeInfo_;
	}

	public new TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public new IObjectBase NewInstance()
	{
		return new gc_ls_player_car_collection_ans();
	}

	public new IObjectBase Clone()
	{
		return new gc_ls_player_car_collection_ans(this);
	}

	/// <summary>
	/// Resets result_ to 0 and empties both nested objects in place.
	/// </summary>
	public void Clear()
	{
		result_ = 0;
		answerInfo_.Clear();
		carBrandCollectionInfo_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int __n__ = 0;

		// Fields are summed in wire order, with the short first.
		__n__ += Internal.Size( result_ );
		__n__ += Internal.Size( answerInfo_ );
		__n__ += Internal.Size( carBrandCollectionInfo_ );

		return __n__;
	}

	public void CopyFrom( IObjectBase from )
	{
		CopyFrom( ( gc_ls_player_car_collection_ans )from );
	}

	public void CopyFrom( gc_ls_player_car_collection_ans from )
	{
		if( from == this )
			return;

		Clear();
		MergeFrom( from );
	}

	public void MergeFrom( IObjectBase from )
	{
		MergeFrom( ( gc_ls_player_car_collection_ans )from );
	}

	/// <summary>
	/// The copy takes result_ by value and the answer and collection objects by reference.
	/// </summary>
	public void MergeFrom( gc_ls_player_car_collection_ans from )
	{
		if( from == this )
			return;

		SetResult( from.GetResult() );
		SetAnswerInfo( from.GetAnswerInfo() );
		SetCarBrandCollectionInfo( from.GetCarBrandCollectionInfo() );
	}

	/// <summary>
	/// If a later field fails, the short and any earlier bytes remain written in the stream.
	/// </summary>
	public bool Serialize( Stream stream )
	{
		BinaryWriter __os__ = new BinaryWriter( stream );

		if( !Internal.Serialize( __os__, result_ ) )
			return false;
		if( !Internal.Serialize( __os__, answerInfo_ ) )
			return false;
		if( !Internal.Serialize( __os__, carBrandCollectionInfo_ ) )
			return false;

		return true;
	}

	public bool Deserialize( Stream stream )
	{
		BinaryReader __is__ = new BinaryReader( stream );

		// result_ is assigned by this call even when it reports failure.
		if( !Internal.Deserialize( __is__, out result_ ) )
			return false;
		if( !Internal.Deserialize( __is__, answerInfo_ ) )
			return false;
		if( !Internal.Deserialize( __is__, carBrandCollectionInfo_ ) )
			return false;

		return true;
	}

	public short GetResult() {
		return result_;
	}

	public void SetResult( short value ) {
		result_ = value;
	}

	public player_answer_info GetAnswerInfo() {
		return answerInfo_;
	}

	public void SetAnswerInfo( player_answer_info value ) {
		answerInfo_ = value;
	}

	public player_car_brand_collection_info GetCarBrandCollectionInfo() {
		return carBrandCollectionInfo_;
	}

	/// <summary>
	/// Replaces the reference; the previous collection object is left unchanged.
	/// </summary>
	public void SetCarBrandCollectionInfo( player_car_brand_collection_info value ) { 
		carBrandCollectionInfo_ = value;
	}
}

//////////////////////////////////////////////////////////////////////////
public class gc_ls_player_league_race_rank_summary_req : IObjectBase
{
	/// <summary>
	/// Same two-field layout as the other requests in this file.
	/// </summary>
	player_request_info requestInfo_ = new player_request_info();
	player_money_info moneyInfo_ = new player_money_info();

	public gc_ls_player_league_race_rank_summary_req() {}

	public gc_ls_player_league_race_rank_summary_req( gc_ls_player_league_race_rank_summary_req from )
	{
		MergeFrom( from );
	}

	/// <summary>
	/// Identity comes only from this TypeInfo, because the payload bytes match the other requests.
	/// </summary>
	private static TypeInfo gc_ls_player_league_race_rank_summary_reqTypeInfo_ = new TypeInfo( 120856001, 1, "revol.protocol.gc_ls_player_league_race_rank_summary_req" );
	public static new TypeInfo StaticTypeInfo()
	{
		return gc_ls_player_league_race_rank_summary_reqTypeInfo_;
	}

	public new TypeInfo RuntimeTypeInfo()
	{
		return StaticTypeInfo();
	}

	public new IObjectBase NewInstance()
	{
		return new gc_ls_player_league_race_rank_summary_req();
	}

	public new IObjectBase Clone()
	{
		return new gc_ls_player_league_race_rank_summary_req(this);
	}

	/// <summary>
	/// Empties the shared nested objects in place.
	/// </summary>
	public void Clear()
	{
		requestInfo_.Clear();
		moneyInfo_.Clear();
	}

	public bool Initialized()
	{
		return true;
	}

	public int Size()
	{
		int __n__ = 0;

		__n__ += Internal.Size( requestInfo_ );
		__n__ += Internal.Size( moneyInfo_ );

		return __n__;
	}

	public void CopyFrom( IObjectBase from )
	{
		CopyFrom( ( gc_ls_player_league_race_rank_summary_req )from );
	}

	/// <summary>
	/// Guards against clearing itself before a self-merge.
	/// </summary>
	public void CopyFrom( gc_ls_player_league_race_rank_summary_req from )
	{
		if( from == this )
			return;

		Clear();
		MergeFrom( from );
	}

	public void MergeFrom( IObjectBase from )
	{
		MergeFrom( ( gc_ls_player_league_race_rank_summary_req )from );
	}

	/// <summary>
	/// Overwrites both references with the source's objects.
	/// </summary>
	public void MergeFrom( gc_ls_player_league_race_rank_summary_req from )
	{
		if( from == this )
			return;

		SetRequestInfo( from.GetRequestInfo() );
		SetMoneyInfo( from.GetMoneyInfo() );
	}

	/// <summary>
	/// Fields are written in the order requestInfo_, moneyInfo_, with false on the first failure.
	/// </summary>
	public bool Serialize( Stream stream )
	{
		BinaryWriter __os__ = new BinaryWriter( stream );

		if( !Internal.Serialize( __os__, requestInfo_ ) )
			return false;
		if( !Internal.Serialize( __os__, moneyInfo_ ) )
			return false;

		return true;
	}

	/// <summary>
	/// Reads into existing instances in the same order; a partial failure leaves earlier data
	/// replaced.
	/// </summary>
	public bool Deserialize( Stream stream )
	{
		BinaryReader __is__ = new BinaryReader( stream );

		if( !Internal.Deserialize( __is__, requestInfo_ ) )
			return false;
		if( !Internal.Deserialize( __is__, moneyInfo_ ) )
			return false;

		return true;
	}

	public player_request_info GetRequestInfo() {
		return requestInfo_;
	}

	public void SetRequestInfo( player_request_info value ) {
		requestInfo_ = value;
	}

	public player_money_info GetMoneyInfo() {
		return moneyInfo_;
	}

	/// <summary>
	/// Accepts any reference, but a null would make Clear throw.
	/// </summary>
	public void SetMoneyInfo( player_money_info value ) { 
		moneyInfo_ = value;
	}
}


}
