/*
 * Defines game-configuration messages for the Wave framework: a request and an answer for the game
 * config, and a request for the game constant table. Each request carries a single
 * game_request_info. The answer carries a result code, a game_answer_info and a game_config_info.
 * Every class follows the same IObjectBase pattern: Size sums the encoded sizes of the fields in
 * the order Serialize writes them, and Deserialize reads them back in that order. CopyFrom clears
 * before merging, and MergeFrom replaces each field with the source's.
 */
using System.IO;

using PelteRa.NET.Wave;
using PelteRa.NET.Wave.Http;
using PelteRa.NET.Wave.Rpc;

namespace tellalix
{
    namespace protocol
    {
        /// <summary>
        /// Request for the game config; its whole wire form is the encoded requestInfo_.
        /// </summary>
        public class gc_ls_game_config_req : IObjectBase
        {

            public gc_ls_game_config_req() {}
            /// <summary>
            /// Builds a fresh instance and merges the source's request info into it.
            /// </summary>
            public gc_ls_game_config_req(gc_ls_game_config_req from) {
                MergeFrom(from);
            }

            /***** override begin *****/
            game_request_info requestInfo_ = new game_request_info();

            /***** override end *****/

            static PelteRa.NET.Wave.TypeInfo gc_ls_game_config_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(96288465, 1, "revol.protocol.gc_ls_game_config_req");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_ls_game_config_reqTypeInfo_; }
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
            public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_ls_game_config_req(); }
            public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_ls_game_config_req(this); }
            /// <summary>
            /// Clears the existing requestInfo_ object in place instead of allocating a new one.
            /// </summary>
            public void Clear() {
                /***** override begin *****/
                requestInfo_.Clear();

                /***** override end *****/
            }
            /// <summary>
            /// Nothing is required, so this always reports true.
            /// </summary>
            public bool Initialized() {
                return true;
            }

            /// <summary>
            /// With a single field, the message size is just the encoded size of requestInfo_.
            /// </summary>
            public int Size() {
                int __szie__field__ = 0;
                /***** override begin *****/
                __szie__field__ += PelteRa.NET.Wave.Internal.Size(requestInfo_);

                /***** override end *****/
                return __szie__field__;
            }

            public void CopyFrom(IObjectBase from) {
                CopyFrom((gc_ls_game_config_req)from);
            }
            /// <summary>
            /// The self-copy check stops Clear from emptying the object it is about to copy from.
            /// </summary>
            public void CopyFrom(gc_ls_game_config_req from) {
                if (ReferenceEquals(from, this))
                    return;

                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from) {
                MergeFrom((gc_ls_game_config_req)from);
            }
            /// <summary>
            /// Replaces requestInfo_ with the source's; merging into itself returns early.
            /// </summary>
            public void MergeFrom(gc_ls_game_config_req from) {
                if (ReferenceEquals(from, this))
                    return;

                /***** override begin *****/
                SetRequestInfo(from.GetRequestInfo());
                /***** override end *****/
            }

            /// <summary>
            /// Returns false if requestInfo_ fails to write.
            /// </summary>
            public bool Serialize(Stream stream) {
                BinaryWriter tmpStream = new BinaryWriter(stream);
                /***** override begin *****/
                
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, requestInfo_)) 
                    return false;
                /***** override end *****/
                return true;
            }

            /// <summary>
            /// The existing requestInfo_ object is passed in to be filled, whereas scalar fields
            /// are read through out parameters.
            /// </summary>
            public bool Deserialize(Stream stream) {
                BinaryReader tmpStream = new BinaryReader(stream);
                /***** override begin *****/
                
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, requestInfo_)) 
                    return false;
                /***** override end *****/
                return true;
            }



            /***** userdef ost1 begin *****/
            public game_request_info GetRequestInfo() {
            	return requestInfo_ ;
            }
            public void SetRequestInfo(game_request_info value) {
            	requestInfo_ = value ;
            }

            /***** userdef ost1 end *****/
        } // class gc_ls_game_config_req
        /// <summary>
        /// Fields go result_, answerInfo_, configInfo_, and Size, Serialize, Deserialize and
        /// MergeFrom all keep that order.
        /// </summary>
        public class gc_ls_game_config_ans : IObjectBase
        {

            public gc_ls_game_config_ans() {}
            public gc_ls_game_config_ans(gc_ls_game_config_ans from) {
                MergeFrom(from);
            }

            /***** override begin *****/
            short result_ = new short();
            game_answer_info answerInfo_ = new game_answer_info();
            game_config_info configInfo_ = new game_config_info();

            /***** override end *****/

            static PelteRa.NET.Wave.TypeInfo gc_ls_game_config_ansTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(96272963, 1, "revol.protocol.gc_ls_game_config_ans");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_ls_game_config_ansTypeInfo_; }
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
            public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_ls_game_config_ans(); }
            public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_ls_game_config_ans(this); }
            /// <summary>
            /// result_ is zeroed, while the two info objects are cleared in place.
            /// </summary>
            public void Clear() {
                /***** override begin *****/
                result_ = 0;
                answerInfo_.Clear();
                configInfo_.Clear();

                /***** override end *****/
            }
            public bool Initialized() {
                return true;
            }

            /// <summary>
            /// Example: the total is the encoded size of result_, plus that of answerInfo_, plus
            /// that of configInfo_.
            /// </summary>
            public int Size() {
                int __szie__field__ = 0;
                /***** override begin *****/
                __szie__field__ += PelteRa.NET.Wave.Internal.Size(result_);
                __szie__field__ += PelteRa.NET.Wave.Internal.Size(answerInfo_);
                __szie__field__ += PelteRa.NET.Wave.Internal.Size(configInfo_);

                /***** override end *****/
                return __szie__field__;
            }

            public void CopyFrom(IObjectBase from) {
                CopyFrom((gc_ls_game_config_ans)from);
            }
            /// <summary>
            /// Returns early on a self-copy, because Clear would otherwise erase the source first.
            /// </summary>
            public void CopyFrom(gc_ls_game_config_ans from) {
                if (ReferenceEquals(from, this))
                    return;

                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from) {
                MergeFrom((gc_ls_game_config_ans)from);
            }
            /// <summary>
            /// Every field is replaced, so nothing from the previous state survives a merge.
            /// </summary>
            public void MergeFrom(gc_ls_game_config_ans from) {
                if (ReferenceEquals(from, this))
                    return;

                /***** override begin *****/
                SetResult(from.GetResult());
                SetAnswerInfo(from.GetAnswerInfo());
                SetConfigInfo(from.GetConfigInfo());
                /***** override end *****/
            }

            /// <summary>
            /// Stops at the first failed field and returns false, leaving the fields before it
            /// already written.
            /// </summary>
            public bool Serialize(Stream stream) {
                BinaryWriter tmpStream = new BinaryWriter(stream);
                /***** override begin *****/
                
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, result_)) 
                    return false;
                
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, answerInfo_)) 
                    return false;
                
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, configInfo_)) 
                    return false;
                /***** override end *****/
                return true;
            }

            /// <summary>
            /// On a false return, result_ may already be set from the stream while later fields
            /// keep their previous contents.
            /// </summary>
            public bool Deserialize(Stream stream) {
                BinaryReader tmpStream = new BinaryReader(stream);
                /***** override begin *****/
                
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, out result_)) 
                    return false;
                
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, answerInfo_)) 
                    return false;
                
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, configInfo_)) 
                    return false;
                /***** override end *****/
                return true;
            }



            /***** userdef ost1 begin *****/
            public short GetResult() {
            	return result_ ;
            }
            public void SetResult(short value) {
            	result_ = value ;
            }

            public game_answer_info GetAnswerInfo() {
            	return answerInfo_ ;
            }
            public void SetAnswerInfo(game_answer_info value) {
            	answerInfo_ = value ;
            }

            public game_config_info GetConfigInfo() {
            	return configInfo_ ;
            }
            public void SetConfigInfo(game_config_info value) {
            	configInfo_ = value ;
            }

            /***** userdef ost1 end *****/
        } // class gc_ls_game_config_ans
        /// <summary>
        /// Same shape as gc_ls_game_config_req, a lone game_request_info, but with its own TypeInfo
        /// id and name.
        /// </summary>
        public class gc_ls_game_const_table_req : IObjectBase
        {

            public gc_ls_game_const_table_req() {}
            /// <summary>
            /// Merges the source's request info into a freshly built instance.
            /// </summary>
            public gc_ls_game_const_table_req(gc_ls_game_const_table_req from) {
                MergeFrom(from);
            }

            /***** override begin *****/
            game_request_info requestInfo_ = new game_request_info();

            /***** override end *****/

            static PelteRa.NET.Wave.TypeInfo gc_ls_game_const_table_reqTypeInfo_ = new PelteRa.NET.Wave.TypeInfo(152373201, 1, "revol.protocol.gc_ls_game_const_table_req");
            public static PelteRa.NET.Wave.TypeInfo StaticTypeInfo() { return gc_ls_game_const_table_reqTypeInfo_; }
            public PelteRa.NET.Wave.TypeInfo RuntimeTypeInfo() { return StaticTypeInfo(); }
            public PelteRa.NET.Wave.IObjectBase NewInstance() { return new gc_ls_game_const_table_req(); }
            public PelteRa.NET.Wave.IObjectBase Clone() { return new gc_ls_game_const_table_req(this); }
            /// <summary>
            /// Clears requestInfo_ in place.
            /// </summary>
            public void Clear() {
                /***** override begin *****/
                requestInfo_.Clear();

                /***** override end *****/
            }
            public bool Initialized() {
                return true;
            }

            /// <summary>
            /// The size is the encoded size of requestInfo_ alone.
            /// </summary>
            public int Size() {
                int __szie__field__ = 0;
                /***** override begin *****/
                __szie__field__ += PelteRa.NET.Wave.Internal.Size(requestInfo_);

                /***** override end *****/
                return __szie__field__;
            }

            public void CopyFrom(IObjectBase from) {
                CopyFrom((gc_ls_game_const_table_req)from);
            }
            /// <summary>
            /// Returns early on a self-copy, so that Clear cannot empty the source.
            /// </summary>
            public void CopyFrom(gc_ls_game_const_table_req from) {
                if (ReferenceEquals(from, this))
                    return;

                Clear();
                MergeFrom(from);
            }

            public void MergeFrom(IObjectBase from) {
                MergeFrom((gc_ls_game_const_table_req)from);
            }
            /// <summary>
            /// Replaces requestInfo_ with the source's; a self-merge does nothing.
            /// </summary>
            public void MergeFrom(gc_ls_game_const_table_req from) {
                if (ReferenceEquals(from, this))
                    return;

                /***** override begin *****/
                SetRequestInfo(from.GetRequestInfo());
                /***** override end *****/
            }

            /// <summary>
            /// Returns false if writing requestInfo_ fails.
            /// </summary>
            public bool Serialize(Stream stream) {
                BinaryWriter tmpStream = new BinaryWriter(stream);
                /***** override begin *****/
                
                if(!PelteRa.NET.Wave.Internal.Serialize(tmpStream, requestInfo_)) 
                    return false;
                /***** override end *****/
                return true;
            }

            /// <summary>
            /// Fills the existing requestInfo_ object from the stream.
            /// </summary>
            public bool Deserialize(Stream stream) {
                BinaryReader tmpStream = new BinaryReader(stream);
                /***** override begin *****/
                
                if(!PelteRa.NET.Wave.Internal.Deserialize(tmpStream, requestInfo_)) 
                    return false;
                /***** override end *****/
                return true;
            }



            /***** userdef ost1 begin *****/
            public game_request_info GetRequestInfo() {
            	return requestInfo_ ;
            }
            public void SetRequestInfo(game_request_info value) {
            	requestInfo_ = value ;
            }

            /***** userdef ost1 end *****/
        } // class gc_ls_game_const_table_req

    } // namespace protocol

} // namespace revol
