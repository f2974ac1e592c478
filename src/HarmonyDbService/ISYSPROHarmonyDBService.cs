namespace SOLTENIA.HarmonyDbService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="HarmonyDbService.ISYSPROHarmonyDBService")]
    public interface ISYSPROHarmonyDBService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/Ping", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/PingResponse")]
        string Ping(string message);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/GetServiceVersion", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/GetServiceVersionResponse")]
        string GetServiceVersion();

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ISYSPROHarmonyDBService/UpdateServiceOneWay")]
        void UpdateServiceOneWay(byte[] zipUpdateFile);
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/ExecuteSqlSelectScript", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/ExecuteSqlSelectScriptResponse")]
        System.Collections.Generic.Dictionary<int, string[]> ExecuteSqlSelectScript(string scriptName, string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/CheckHarmonyDatabaseConnection", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/CheckHarmonyDatabaseConnectionResponse")]
        string CheckHarmonyDatabaseConnection(string connectionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/AddCompanyConnectionString", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/AddCompanyConnectionStringResponse")]
        string AddCompanyConnectionString(string companyId, string connectionString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmUserTypes", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmUserTypesResponse")]
        string InsertHrmUserTypes(string companyId, System.Collections.Generic.Dictionary<int, string[]> recordsToInsertDictionary, int[] ignoreColumnList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmUsers", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmUsersResponse")]
        string InsertHrmUsers(string companyId, System.Collections.Generic.Dictionary<int, string[]> recordsToInsertDictionary, int[] ignoreColumnList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmFollowItems", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmFollowItemsResponse")]
        string InsertHrmFollowItems(string companyId, System.Collections.Generic.Dictionary<int, string[]> recordsToInsertDictionary, int[] ignoreColumnList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/HrmFollowItemsExists", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/HrmFollowItemsExistsResponse")]
        string[] HrmFollowItemsExists(string[] followItemAliasesList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmBeats", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmBeatsResponse")]
        string InsertHrmBeats(string companyId, System.Collections.Generic.Dictionary<int, string[]> recordsToInsertDictionary, System.Collections.Generic.Dictionary<int, string[]> beatFollowItemRecordsDictionary);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmUserType", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmUserTypeResponse")]
        string InsertHrmUserType(string[] hrmData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmUser", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmUserResponse")]
        string InsertHrmUser(string[] hrmData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/HrmUserSingleSelectByCode", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/HrmUserSingleSelectByCodeResponse")]
        string[] HrmUserSingleSelectByCode(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmFollowItem", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmFollowItemResponse")]
        string InsertHrmFollowItem(string[] hrmData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/HrmFollowItemsMultiSelectByAlias", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/HrmFollowItemsMultiSelectByAliasResponse")]
        string[] HrmFollowItemsMultiSelectByAlias(string[] columnValueList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/HrmFollowItemsMultiSelectAllColumnsByAlias", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/HrmFollowItemsMultiSelectAllColumnsByAliasResponse")]
        System.Collections.Generic.Dictionary<int, string[]> HrmFollowItemsMultiSelectAllColumnsByAlias(string[] parameterList, string[] aliasList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/SelectSuggestedFollowItemsForUser", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/SelectSuggestedFollowItemsForUserResponse")]
        System.Collections.Generic.Dictionary<int, string[]> SelectSuggestedFollowItemsForUser(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/SelectUserFollowItems", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/SelectUserFollowItemsResponse")]
        System.Collections.Generic.Dictionary<int, string[]> SelectUserFollowItems(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmUserFollowItems", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/InsertHrmUserFollowItemsResponse")]
        string InsertHrmUserFollowItems(string companyId, System.Collections.Generic.Dictionary<int, string[]> recordsToInsertDictionary);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/PostHrmUserFollowItems", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/PostHrmUserFollowItemsResponse")]
        string[] PostHrmUserFollowItems(string companyId, string token, string userId, string[] followItemIdList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/DeleteHrmUserFollowItems", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/DeleteHrmUserFollowItemsResponse")]
        string[] DeleteHrmUserFollowItems(string companyId, string token, string userId, string[] followItemIdList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/GetUserProfile", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/GetUserProfileResponse")]
        string[] GetUserProfile(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/CreateNewUserProfile", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/CreateNewUserProfileResponse")]
        string[] CreateNewUserProfile(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/SelectTopTrendingItems", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/SelectTopTrendingItemsResponse")]
        System.Collections.Generic.Dictionary<int, string[]> SelectTopTrendingItems(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/TrendingDrillLevel", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/TrendingDrillLevelResponse")]
        System.Collections.Generic.Dictionary<int, string[]> TrendingDrillLevel(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/SelectBeatsForFollowItem", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/SelectBeatsForFollowItemResponse")]
        System.Collections.Generic.Dictionary<int, string[]> SelectBeatsForFollowItem(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/SelectBeatChildren", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/SelectBeatChildrenResponse")]
        System.Collections.Generic.Dictionary<int, string[]> SelectBeatChildren(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/PostHrmBeat", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/PostHrmBeatResponse")]
        string[] PostHrmBeat(string companyId, string[] beatRecord, System.Collections.Generic.Dictionary<int, string[]> followItemRecords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/SelectUserFeedBeatItems", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/SelectUserFeedBeatItemsResponse")]
        System.Collections.Generic.Dictionary<int, string[]> SelectUserFeedBeatItems(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/WhatYouHaveMissed", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/WhatYouHaveMissedResponse")]
        System.Collections.Generic.Dictionary<int, string[]> WhatYouHaveMissed(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/InAndAroundBelmevel", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/InAndAroundBelmevelResponse")]
        System.Collections.Generic.Dictionary<int, string[]> InAndAroundBelmevel(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/SelectSingleMixedMedia", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/SelectSingleMixedMediaResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(string[]))]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.ServiceKnownType(typeof(int[]))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Collections.Generic.Dictionary<int, string[]>))]
        object[] SelectSingleMixedMedia(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/InsertUpdateMixedMedia", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/InsertUpdateMixedMediaResponse")]
        string[] InsertUpdateMixedMedia(string[] parameterList, byte[] mediaData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/RetrieveAttachment", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/RetrieveAttachmentResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(string[]))]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.ServiceKnownType(typeof(int[]))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Collections.Generic.Dictionary<int, string[]>))]
        object[] RetrieveAttachment(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/AddAttachmentToBeat", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/AddAttachmentToBeatResponse")]
        System.Collections.Generic.Dictionary<int, string[]> AddAttachmentToBeat(string[] parameterList, byte[] media);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/CreateHarmonyDatabase", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/CreateHarmonyDatabaseResponse")]
        string[] CreateHarmonyDatabase(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/ExecuteDatabaseUpdateScript", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/ExecuteDatabaseUpdateScriptResponse")]
        string[] ExecuteDatabaseUpdateScript(string authToken, string companyId, string databaseConnectionString, string updateToVersionNumber, string[] updateScriptList, string databaseName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/UpdateHarmonyDatabase", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/UpdateHarmonyDatabaseResponse")]
        string[] UpdateHarmonyDatabase(string authToken, string companyId, string[] scriptList, string databaseName, string updateToVersionNumber, string databaseConnectionString, string serverConnectionString, string collation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/UserAdmiredABeat", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/UserAdmiredABeatResponse")]
        System.Collections.Generic.Dictionary<int, string[]> UserAdmiredABeat(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/UserUnAdmiredABeat", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/UserUnAdmiredABeatResponse")]
        System.Collections.Generic.Dictionary<int, string[]> UserUnAdmiredABeat(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/UserReBeated", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/UserReBeatedResponse")]
        System.Collections.Generic.Dictionary<int, string[]> UserReBeated(string[] parameterList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISYSPROHarmonyDBService/ReplyToBeat", ReplyAction="http://tempuri.org/ISYSPROHarmonyDBService/ReplyToBeatResponse")]
        string[] ReplyToBeat(string companyId, string[] beatRecord, System.Collections.Generic.Dictionary<int, string[]> followItemRecords);
    }
}
