namespace M4ConfigNamespace.PlayerControlReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl", ConfigurationName="PlayerControlReference.PlayerControlSoap")]
    public interface PlayerControlSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Add", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Add", Name="PlayerServicesFaultDetail")]
        AddResponse Add(AddRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Add", ReplyAction="*")]
        System.IAsyncResult BeginAdd(AddRequest request, System.AsyncCallback callback, object asyncState);
        
        AddResponse EndAdd(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Play", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Play", Name="PlayerServicesFaultDetail")]
        SignPlaylistIds[] Play(SignSelector sign, PlayOptions options);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Play", ReplyAction="*")]
        System.IAsyncResult BeginPlay(SignSelector sign, PlayOptions options, System.AsyncCallback callback, object asyncState);
        
        SignPlaylistIds[] EndPlay(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetPlaylistL" +
            "ocation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetPlaylistL" +
            "ocation", Name="PlayerServicesFaultDetail")]
        void SetPlaylistLocation(SignSelector sign, System.Nullable<PlaylistSelector> playlist, PlayOptions location);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetPlaylistL" +
            "ocation", ReplyAction="*")]
        System.IAsyncResult BeginSetPlaylistLocation(SignSelector sign, System.Nullable<PlaylistSelector> playlist, PlayOptions location, System.AsyncCallback callback, object asyncState);
        
        void EndSetPlaylistLocation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Remove", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Remove", Name="PlayerServicesFaultDetail")]
        RemoveResponse Remove(RemoveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Remove", ReplyAction="*")]
        System.IAsyncResult BeginRemove(RemoveRequest request, System.AsyncCallback callback, object asyncState);
        
        RemoveResponse EndRemove(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/RemoveByFile" +
            "Id", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/RemoveByFile" +
            "Id", Name="PlayerServicesFaultDetail")]
        void RemoveByFileId(SignSelector sign, System.Nullable<PlaylistSelector> playlist, int fileId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/RemoveByFile" +
            "Id", ReplyAction="*")]
        System.IAsyncResult BeginRemoveByFileId(SignSelector sign, System.Nullable<PlaylistSelector> playlist, int fileId, System.AsyncCallback callback, object asyncState);
        
        void EndRemoveByFileId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/RemoveByFile" +
            "name", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/RemoveByFile" +
            "name", Name="PlayerServicesFaultDetail")]
        RemoveByFilenameResponse RemoveByFilename(RemoveByFilenameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/RemoveByFile" +
            "name", ReplyAction="*")]
        System.IAsyncResult BeginRemoveByFilename(RemoveByFilenameRequest request, System.AsyncCallback callback, object asyncState);
        
        RemoveByFilenameResponse EndRemoveByFilename(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Move", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Move", Name="PlayerServicesFaultDetail")]
        MoveResponse Move(MoveRequest request);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Move", ReplyAction="*")]
        System.IAsyncResult BeginMove(MoveRequest request, System.AsyncCallback callback, object asyncState);
        
        MoveResponse EndMove(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/ClearPlayli" +
            "st", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/ClearPlayli" +
            "st", Name="PlayerServicesFaultDetail")]
        void ClearPlaylist(SignSelector sign, System.Nullable<PlaylistSelector> playlist, System.Nullable<bool> stop);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/ClearPlayli" +
            "st", ReplyAction="*")]
        System.IAsyncResult BeginClearPlaylist(SignSelector sign, System.Nullable<PlaylistSelector> playlist, System.Nullable<bool> stop, System.AsyncCallback callback, object asyncState);
        
        void EndClearPlaylist(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetPlaylist" +
            "Items", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetPlaylist" +
            "Items", Name="PlayerServicesFaultDetail")]
        GetPlaylistItemsResponse GetPlaylistItems(GetPlaylistItemsRequest request);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetPlaylist" +
            "Items", ReplyAction = "*")]
        System.IAsyncResult BeginGetPlaylistItems(GetPlaylistItemsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetPlaylistItemsResponse EndGetPlaylistItems(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Stop", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Stop", Name="PlayerServicesFaultDetail")]
        void Stop(SignSelector sign);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Stop", ReplyAction="*")]
        System.IAsyncResult BeginStop(SignSelector sign, System.AsyncCallback callback, object asyncState);
        
        void EndStop(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Blank", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Blank", Name="PlayerServicesFaultDetail")]
        void Blank(SignSelector sign);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Blank", ReplyAction="*")]
        System.IAsyncResult BeginBlank(SignSelector sign, System.AsyncCallback callback, object asyncState);
        
        void EndBlank(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Pause", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Pause", Name="PlayerServicesFaultDetail")]
        void Pause(SignSelector sign);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Pause", ReplyAction="*")]
        System.IAsyncResult BeginPause(SignSelector sign, System.AsyncCallback callback, object asyncState);
        
        void EndPause(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Resume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Resume", Name="PlayerServicesFaultDetail")]
        void Resume(SignSelector sign);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Resume", ReplyAction="*")]
        System.IAsyncResult BeginResume(SignSelector sign, System.AsyncCallback callback, object asyncState);
        
        void EndResume(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Restart", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Restart", Name="PlayerServicesFaultDetail")]
        void Restart(SignSelector sign);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Restart", ReplyAction="*")]
        System.IAsyncResult BeginRestart(SignSelector sign, System.AsyncCallback callback, object asyncState);
        
        void EndRestart(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Next", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Next", Name="PlayerServicesFaultDetail")]
        void Next(SignSelector sign);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Next", ReplyAction="*")]
        System.IAsyncResult BeginNext(SignSelector sign, System.AsyncCallback callback, object asyncState);
        
        void EndNext(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Previous", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Previous", Name="PlayerServicesFaultDetail")]
        void Previous(SignSelector sign);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/Previous", ReplyAction="*")]
        System.IAsyncResult BeginPrevious(SignSelector sign, System.AsyncCallback callback, object asyncState);
        
        void EndPrevious(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetPlayStat" +
            "e", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetPlayStat" +
            "e", Name="PlayerServicesFaultDetail")]
        GetPlayStateResponse GetPlayState(GetPlayStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetPlayStat" +
            "e", ReplyAction="*")]
        System.IAsyncResult BeginGetPlayState(GetPlayStateRequest request, System.AsyncCallback callback, object asyncState);
        
        GetPlayStateResponse EndGetPlayState(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetCurrent" +
            "File", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetCurrent" +
            "File", Name="PlayerServicesFaultDetail")]
        GetCurrentFileResponse GetCurrentFile(GetCurrentFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetCurrent" +
            "File", ReplyAction="*")]
        System.IAsyncResult BeginGetCurrentFile(GetCurrentFileRequest request, System.AsyncCallback callback, object asyncState);
        
        GetCurrentFileResponse EndGetCurrentFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/StartTestM" +
            "ode", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/StartTestM" +
            "ode", Name="PlayerServicesFaultDetail")]
        void StartTestMode(SignSelector sign, string pattern);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/StartTestM" +
            "ode", ReplyAction="*")]
        System.IAsyncResult BeginStartTestMode(SignSelector sign, string pattern, System.AsyncCallback callback, object asyncState);
        
        void EndStartTestMode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/StopTestMo" +
            "de", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/StopTestMo" +
            "de", Name="PlayerServicesFaultDetail")]
        void StopTestMode(SignSelector sign);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/StopTestMo" +
            "de", ReplyAction="*")]
        System.IAsyncResult BeginStopTestMode(SignSelector sign, System.AsyncCallback callback, object asyncState);
        
        void EndStopTestMode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetMute", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetMute", Name="PlayerServicesFaultDetail")]
        void SetMute(SignSelector sign, bool mute);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetMute", ReplyAction="*")]
        System.IAsyncResult BeginSetMute(SignSelector sign, bool mute, System.AsyncCallback callback, object asyncState);
        
        void EndSetMute(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetMute", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetMute", Name="PlayerServicesFaultDetail")]
        GetMuteResponse GetMute(GetMuteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetMute", ReplyAction="*")]
        System.IAsyncResult BeginGetMute(GetMuteRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMuteResponse EndGetMute(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetVolume", Name="PlayerServicesFaultDetail")]
        void SetVolume(SignSelector sign, int percent);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetVolume", ReplyAction="*")]
        System.IAsyncResult BeginSetVolume(SignSelector sign, int percent, System.AsyncCallback callback, object asyncState);
        
        void EndSetVolume(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetVolume", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetVolume", Name="PlayerServicesFaultDetail")]
        GetVolumeResponse GetVolume(GetVolumeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetVolume", ReplyAction="*")]
        System.IAsyncResult BeginGetVolume(GetVolumeRequest request, System.AsyncCallback callback, object asyncState);
        
        GetVolumeResponse EndGetVolume(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SelectFrame" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SelectFrame" +
            "", Name="PlayerServicesFaultDetail")]
        void SelectFrame(SignSelector sign, int number);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SelectFrame" +
            "", ReplyAction="*")]
        System.IAsyncResult BeginSelectFrame(SignSelector sign, int number, System.AsyncCallback callback, object asyncState);
        
        void EndSelectFrame(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/NextFrame" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/NextFrame" +
            "", Name="PlayerServicesFaultDetail")]
        void NextFrame(SignSelector sign);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/NextFrame" +
            "", ReplyAction="*")]
        System.IAsyncResult BeginNextFrame(SignSelector sign, System.AsyncCallback callback, object asyncState);
        
        void EndNextFrame(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/PreviousFram" +
            "e", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/PreviousFram" +
            "e", Name="PlayerServicesFaultDetail")]
        void PreviousFrame(SignSelector sign);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/PreviousFram" +
            "e", ReplyAction="*")]
        System.IAsyncResult BeginPreviousFrame(SignSelector sign, System.AsyncCallback callback, object asyncState);
        
        void EndPreviousFrame(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetCurrentF" +
            "rame", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetCurrentF" +
            "rame", Name="PlayerServicesFaultDetail")]
        GetCurrentFrameResponse GetCurrentFrame(GetCurrentFrameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetCurrentF" +
            "rame", ReplyAction="*")]
        System.IAsyncResult BeginGetCurrentFrame(GetCurrentFrameRequest request, System.AsyncCallback callback, object asyncState);
        
        GetCurrentFrameResponse EndGetCurrentFrame(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/RunSchedul" +
            "e", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/RunSchedul" +
            "e", Name="PlayerServicesFaultDetail")]
        void RunSchedule(SignSelector sign, FileSpec schedule);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/RunSchedul" +
            "e", ReplyAction="*")]
        System.IAsyncResult BeginRunSchedule(SignSelector sign, FileSpec schedule, System.AsyncCallback callback, object asyncState);
        
        void EndRunSchedule(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/StopSchedule" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/StopSchedule" +
            "", Name="PlayerServicesFaultDetail")]
        void StopSchedule(SignSelector sign);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/StopSchedule" +
            "", ReplyAction="*")]
        System.IAsyncResult BeginStopSchedule(SignSelector sign, System.AsyncCallback callback, object asyncState);
        
        void EndStopSchedule(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetRunnin" +
            "gSchedule", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetRunnin" +
            "gSchedule", Name="PlayerServicesFaultDetail")]
        GetRunningScheduleResponse GetRunningSchedule(GetRunningScheduleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetRunnin" +
            "gSchedule", ReplyAction="*")]
        System.IAsyncResult BeginGetRunningSchedule(GetRunningScheduleRequest request, System.AsyncCallback callback, object asyncState);
        
        GetRunningScheduleResponse EndGetRunningSchedule(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetZoneList" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetZoneList" +
            "", Name="PlayerServicesFaultDetail")]
        GetZoneListResponse GetZoneList(GetZoneListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetZoneList" +
            "", ReplyAction="*")]
        System.IAsyncResult BeginGetZoneList(GetZoneListRequest request, System.AsyncCallback callback, object asyncState);
        
        GetZoneListResponse EndGetZoneList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetZone", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetZone", Name="PlayerServicesFaultDetail")]
        void SetZone(Zone state);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/SetZone", ReplyAction="*")]
        System.IAsyncResult BeginSetZone(Zone state, System.AsyncCallback callback, object asyncState);
        
        void EndSetZone(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetZone", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetZone", Name="PlayerServicesFaultDetail")]
        GetZoneResponse GetZone(GetZoneRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetZone", ReplyAction="*")]
        System.IAsyncResult BeginGetZone(GetZoneRequest request, System.AsyncCallback callback, object asyncState);
        
        GetZoneResponse EndGetZone(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetFileList" +
            "", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(FaultCodeType), Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetFileList" +
            "", Name="PlayerServicesFaultDetail")]
        FileProperties[] GetFileList(ArrayOfString folders, string searchPattern, bool includeSubFolders);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://standards.privifen.com/schemas/playerservices/playercontrol/1_0/GetFileList" +
            "", ReplyAction="*")]
        System.IAsyncResult BeginGetFileList(ArrayOfString folders, string searchPattern, bool includeSubFolders, System.AsyncCallback callback, object asyncState);
        
        FileProperties[] EndGetFileList(System.IAsyncResult result);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlaylistLocationSelectionMode", Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl")]
    public enum PlaylistLocationSelectionMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Id = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Index = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Top = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bottom = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Previous = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Next = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Immediate = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlaylistSelector", Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl")]
    public enum PlaylistSelector : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        High = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Medium = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Low = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Current = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignSelectionMode", Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl")]
    public enum SignSelectionMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Name = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ertd = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TagsAny = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TagsAll = 3,
    }
}
