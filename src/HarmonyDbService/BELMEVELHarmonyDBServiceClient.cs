namespace SOLTENIA.HarmonyDbService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class BELMEVELHarmonyDBServiceClient : System.ServiceModel.ClientBase<SOLTENIA.HarmonyDbService.ISYSPROHarmonyDBService>, SOLTENIA.HarmonyDbService.ISYSPROHarmonyDBService {
        
        public BELMEVELHarmonyDBServiceClient() {
        }
        
        public BELMEVELHarmonyDBServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BELMEVELHarmonyDBServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BELMEVELHarmonyDBServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BELMEVELHarmonyDBServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string Ping(string message) {
            return base.Channel.Ping(message);
        }
        
        public string GetServiceVersion() {
            return base.Channel.GetServiceVersion();
        }
        
        public void UpdateServiceOneWay(byte[] zipUpdateFile) {
            base.Channel.UpdateServiceOneWay(zipUpdateFile);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> ExecuteSqlSelectScript(string scriptName, string[] parameterList) {
            return base.Channel.ExecuteSqlSelectScript(scriptName, parameterList);
        }
        
        public string CheckHarmonyDatabaseConnection(string connectionString) {
            return base.Channel.CheckHarmonyDatabaseConnection(connectionString);
        }
        
        public string AddCompanyConnectionString(string companyId, string connectionString) {
            return base.Channel.AddCompanyConnectionString(companyId, connectionString);
        }
        
        public string InsertHrmUserTypes(string companyId, System.Collections.Generic.Dictionary<int, string[]> recordsToInsertDictionary, int[] ignoreColumnList) {
            return base.Channel.InsertHrmUserTypes(companyId, recordsToInsertDictionary, ignoreColumnList);
        }
        
        public string InsertHrmUsers(string companyId, System.Collections.Generic.Dictionary<int, string[]> recordsToInsertDictionary, int[] ignoreColumnList) {
            return base.Channel.InsertHrmUsers(companyId, recordsToInsertDictionary, ignoreColumnList);
        }
        
        public string InsertHrmFollowItems(string companyId, System.Collections.Generic.Dictionary<int, string[]> recordsToInsertDictionary, int[] ignoreColumnList) {
            return base.Channel.InsertHrmFollowItems(companyId, recordsToInsertDictionary, ignoreColumnList);
        }
        
        public string[] HrmFollowItemsExists(string[] followItemAliasesList) {
            return base.Channel.HrmFollowItemsExists(followItemAliasesList);
        }
        
        public string InsertHrmBeats(string companyId, System.Collections.Generic.Dictionary<int, string[]> recordsToInsertDictionary, System.Collections.Generic.Dictionary<int, string[]> beatFollowItemRecordsDictionary) {
            return base.Channel.InsertHrmBeats(companyId, recordsToInsertDictionary, beatFollowItemRecordsDictionary);
        }
        
        public string InsertHrmUserType(string[] hrmData) {
            return base.Channel.InsertHrmUserType(hrmData);
        }
        
        public string InsertHrmUser(string[] hrmData) {
            return base.Channel.InsertHrmUser(hrmData);
        }
        
        public string[] HrmUserSingleSelectByCode(string[] parameterList) {
            return base.Channel.HrmUserSingleSelectByCode(parameterList);
        }
        
        public string InsertHrmFollowItem(string[] hrmData) {
            return base.Channel.InsertHrmFollowItem(hrmData);
        }
        
        public string[] HrmFollowItemsMultiSelectByAlias(string[] columnValueList) {
            return base.Channel.HrmFollowItemsMultiSelectByAlias(columnValueList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> HrmFollowItemsMultiSelectAllColumnsByAlias(string[] parameterList, string[] aliasList) {
            return base.Channel.HrmFollowItemsMultiSelectAllColumnsByAlias(parameterList, aliasList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> SelectSuggestedFollowItemsForUser(string[] parameterList) {
            return base.Channel.SelectSuggestedFollowItemsForUser(parameterList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> SelectUserFollowItems(string[] parameterList) {
            return base.Channel.SelectUserFollowItems(parameterList);
        }
        
        public string InsertHrmUserFollowItems(string companyId, System.Collections.Generic.Dictionary<int, string[]> recordsToInsertDictionary) {
            return base.Channel.InsertHrmUserFollowItems(companyId, recordsToInsertDictionary);
        }
        
        public string[] PostHrmUserFollowItems(string companyId, string token, string userId, string[] followItemIdList) {
            return base.Channel.PostHrmUserFollowItems(companyId, token, userId, followItemIdList);
        }
        
        public string[] DeleteHrmUserFollowItems(string companyId, string token, string userId, string[] followItemIdList) {
            return base.Channel.DeleteHrmUserFollowItems(companyId, token, userId, followItemIdList);
        }
        
        public string[] GetUserProfile(string[] parameterList) {
            return base.Channel.GetUserProfile(parameterList);
        }
        
        public string[] CreateNewUserProfile(string[] parameterList) {
            return base.Channel.CreateNewUserProfile(parameterList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> SelectTopTrendingItems(string[] parameterList) {
            return base.Channel.SelectTopTrendingItems(parameterList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> TrendingDrillLevel(string[] parameterList) {
            return base.Channel.TrendingDrillLevel(parameterList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> SelectBeatsForFollowItem(string[] parameterList) {
            return base.Channel.SelectBeatsForFollowItem(parameterList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> SelectBeatChildren(string[] parameterList) {
            return base.Channel.SelectBeatChildren(parameterList);
        }
        
        public string[] PostHrmBeat(string companyId, string[] beatRecord, System.Collections.Generic.Dictionary<int, string[]> followItemRecords) {
            return base.Channel.PostHrmBeat(companyId, beatRecord, followItemRecords);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> SelectUserFeedBeatItems(string[] parameterList) {
            return base.Channel.SelectUserFeedBeatItems(parameterList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> WhatYouHaveMissed(string[] parameterList) {
            return base.Channel.WhatYouHaveMissed(parameterList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> InAndAroundBelmevel(string[] parameterList) {
            return base.Channel.InAndAroundBelmevel(parameterList);
        }

        public object[] SelectSingleMixedMedia(string[] parameterList) {
            return base.Channel.SelectSingleMixedMedia(parameterList);
        }

        public string[] InsertUpdateMixedMedia(string[] parameterList, byte[] mediaData) {
            return base.Channel.InsertUpdateMixedMedia(parameterList, mediaData);
        }
        
        public object[] RetrieveAttachment(string[] parameterList) {
            return base.Channel.RetrieveAttachment(parameterList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> AddAttachmentToBeat(string[] parameterList, byte[] media) {
            return base.Channel.AddAttachmentToBeat(parameterList, media);
        }
        
        public string[] CreateHarmonyDatabase(string[] parameterList) {
            return base.Channel.CreateHarmonyDatabase(parameterList);
        }

        public string[] ExecuteDatabaseUpdateScript(string authToken, string companyId, string databaseConnectionString, string updateToVersionNumber, string[] updateScriptList, string databaseName) {
            return base.Channel.ExecuteDatabaseUpdateScript(authToken, companyId, databaseConnectionString, updateToVersionNumber, updateScriptList, databaseName);
        }

        public string[] UpdateHarmonyDatabase(string authToken, string companyId, string[] scriptList, string databaseName, string updateToVersionNumber, string databaseConnectionString, string serverConnectionString, string collation) {
            return base.Channel.UpdateHarmonyDatabase(authToken, companyId, scriptList, databaseName, updateToVersionNumber, databaseConnectionString, serverConnectionString, collation);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> UserAdmiredABeat(string[] parameterList) {
            return base.Channel.UserAdmiredABeat(parameterList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> UserUnAdmiredABeat(string[] parameterList) {
            return base.Channel.UserUnAdmiredABeat(parameterList);
        }
        
        public System.Collections.Generic.Dictionary<int, string[]> UserReBeated(string[] parameterList) {
            return base.Channel.UserReBeated(parameterList);
        }
        
        public string[] ReplyToBeat(string companyId, string[] beatRecord, System.Collections.Generic.Dictionary<int, string[]> followItemRecords) {
            return base.Channel.ReplyToBeat(companyId, beatRecord, followItemRecords);
        }
    }
}
