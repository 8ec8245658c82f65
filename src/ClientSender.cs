/*
 * Builds and sends the client's requests to the game server. Most public methods create one
 * request object, copy their arguments into its fields and wrap it in a Packet tagged with a
 * number from ENUM_PROTOCOL. They then hand that Packet to the single Client stored in _client. No
 * method waits for or reads a reply. Besides that Client, the methods only read the
 * LoginAccount.Instance singleton and several DatabaseManager stores, which decide some field
 * values and the routing. Map-related requests go through Client.SendMap while
 * DatabaseManager.WorldMapDatabase.isCrossServer is set and through Client.Send otherwise; a few
 * always use SendMap.
 */
using System.Collections.Generic;
using Dragon;

public class ClientSender
{
    /// <summary>
    /// The only connection requests leave through, assigned once by the constructor. Nothing here
    /// checks it for null, so every send method would throw a NullReferenceException if the sender
    /// were built with a null Client.
    /// </summary>
    private Client _client;

    /// <summary>
    /// Only stores the reference; it neither opens the connection nor sends anything, so the
    /// Client's own state decides whether later sends succeed.
    /// </summary>
    public ClientSender(Client client)
    {
        _client = client;
    }

    /// <summary>
    /// Uses the same AccountLoginRequest message and CS_ACCOUNT_LOGIN protocol as RegisterGame. The
    /// two requests differ only in type, which is 2 here and 1 there, so that number is the one
    /// thing to keep distinct if either method changes.
    /// </summary>
    public void Login(string account, string password)
    {
        AccountLoginRequest login = new AccountLoginRequest();

        // Both credentials are turned into byte arrays because the message fields hold bytes, not
        // .NET strings.
        login.account = GameUtils.StringToBytes(account);
        login.password = GameUtils.StringToBytes(password);
        login.type = 2;

        // Every Packet built in this class passes 0 for its first two arguments. The third
        // argument is the protocol number cast to int and the optional fourth is the message body.
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACCOUNT_LOGIN, login);
        _client.Send(packet);
    }

    /// <summary>
    /// Nests a ClientStatusInfo holding the caller's type and value inside ClientStatueReq.info.
    /// The outer request carries no other data, so both numbers reach the server only through that
    /// inner object.
    /// </summary>
    public void SendPlayerStatue(int type, int value)
    {
        ClientStatueReq req = new ClientStatueReq();
        ClientStatusInfo info = new ClientStatusInfo();
        info.type = type;
        info.value = value;
        req.info = info;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_CLIENT_STATUS, req);
        Debuger.Log("Send Register");
        _client.Send(packet);
    }

    /// <summary>
    /// Differs from Login only in the type value: 1 here against 2 there, with the same message and
    /// protocol.
    /// </summary>
    public void RegisterGame(string account, string password)
    {
        AccountLoginRequest login = new AccountLoginRequest();

        login.account = GameUtils.StringToBytes(account);
        login.password = GameUtils.StringToBytes(password);
        login.type = 1;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACCOUNT_LOGIN, login);
        Debuger.Log("Send Register");
        _client.Send(packet);
    }

    /// <summary>
    /// Only version, language, hardware, eventInfo and uniqueDeviceId come from the caller. The
    /// openid, account type and device id are read from LoginAccount.Instance at the moment of the
    /// call, so that singleton must already be filled in. The os field is fixed at 1, the same
    /// value MigrateLoginReq uses.
    /// </summary>
    public void SendGameInfoRequest(string version, string language, HardwareInfo hardware, EventInfo eventInfo, string uniqueDeviceId)
    {
        Debuger.Log("SendGameInfoRequest: " + LoginAccount.Instance.openId + "," + LoginAccount.Instance.type + "," + LoginAccount.Instance.deviceId);
        LoginRequest request = new LoginRequest();
        request.openid = GameUtils.StringToBytes(LoginAccount.Instance.openId);
        request.type = LoginAccount.Instance.type;
        request.client_version = GameUtils.StringToBytes(version);
        request.deviceid = GameUtils.StringToBytes(LoginAccount.Instance.deviceId);
        request.os = 1;
        request.language = GameUtils.StringToBytes(language);
        // The hardware and eventInfo objects are stored by reference, so the caller's instances
        // travel in the request as they are.
        request.hardware = hardware;
        request.eventinfo = eventInfo;
        request.unique_deviceid = GameUtils.StringToBytes(uniqueDeviceId);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_LOGIN, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Sends through the two-argument Send with false. The matching acceleration request in
    /// ResourceAcc uses the one-argument form.
    /// </summary>
    public void ResourceDraw(int areaId)
    {
        DrawResource res = new DrawResource();
        res.areaID = areaId;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_RESOURCE_DRAW, res);
        _client.Send(packet, false);
    }

    /// <summary>
    /// The caller's Item is stored in the request as the same reference. Any change the caller
    /// makes to it before the packet is serialized would therefore be what goes out.
    /// </summary>
    public void ResourceAcc(int areaId, int accType, Item item)
    {
        AccResource res = new AccResource();
        res.areaID = areaId;
        res.acc_type = accType;
        res.item = item;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_RESOURCE_ACC, res);
        _client.Send(packet);
    }

    /// <summary>
    /// Builds a fresh Item from id and num rather than taking one from the caller. When monsterId
    /// is left at its default, npc_id is sent as 0.
    /// </summary>
    public void ItemsUse(int id, int num, int monsterId = 0)
    {
        ItemsUse req = new ItemsUse();
        req.item = new Item();
        req.item.item_id = id;
        req.item.item_num = num;
        req.npc_id = monsterId;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ITEMS_USE, req);
        _client.Send(packet);
    }

    /// <summary>
    /// Copies the combine id into cid and the count into num, with no range check on either.
    /// </summary>
    public void ItemsCombine(int combineId, int num)
    {
        ItemCombine req = new ItemCombine();
        req.cid = combineId;
        req.num = num;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ITEM_COMBINE, req);
        _client.Send(packet);
    }

    /// <summary>
    /// Copies goodId into gid and num into num; the server receives exactly these two numbers.
    /// </summary>
    public void BuyGoods(int goodId, int num)
    {
        BuyGoods req = new BuyGoods();
        req.gid = goodId;
        req.num = num;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_GOODS_BUY, req);
        _client.Send(packet);
    }

    /// <summary>
    /// The eArmyType value is cast to its int code for soldier_type. The count is a uint, so a
    /// negative number of soldiers cannot be expressed. oper falls back to 0 when the caller leaves
    /// it out.
    /// </summary>
    public void TrainSoldier(int trainType, eArmyType armyType, int bid, uint num, int oper = 0)
    {
        Training req = new Training();
        req.train_type = trainType;
        req.soldier_type = (int)armyType;
        req.oper = oper;
        req.bid = bid;
        req.train_num = num;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_TRAINING, req);
        _client.Send(packet);
    }

    /// <summary>
    /// Copies the acceleration type and Item; bid identifies which building's training is being
    /// sped up.
    /// </summary>
    public void AccTrainSoldier(int accType, Item item, int bid)
    {
        AccTraining req = new AccTraining();
        req.acc_type = accType;
        req.item = item;
        req.bid = bid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACC_TRANINING, req);
        _client.Send(packet);
    }

    /// <summary>
    /// Carries only the building id. The log line runs after the packet has been handed to the
    /// Client, so it does not show whether the server accepted the cancel.
    /// </summary>
    public void CancelTrainSoldier(int bid)
    {
        CancelTraining req = new CancelTraining();
        req.bid = bid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_CANCEL_TRAINING, req);
        _client.Send(packet);
        Debuger.Log("CancelTrainSoldier  ");
    }

    /// <summary>
    /// Carries only the building id, the same key the other training requests use.
    /// </summary>
    public void RequestReceiveSoldier(int bid)
    {
        RecvSoldier req = new RecvSoldier();
        req.bid = bid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_RECV_SOLDIER, req);
        _client.Send(packet);
    }

    /// <summary>
    /// Always requests the same five army types, in this order: AtkInf, DefInf, AtkCav, DefCav,
    /// Arch. A new eArmyType value is not queried until it is added to this list.
    /// </summary>
    public void SoldireInfoReq()
    {
        SoldireInfoReq req = new SoldireInfoReq();
        List<int> types = new List<int> { (int)eArmyType.AtkInf, (int)eArmyType.DefInf, (int)eArmyType.AtkCav, (int)eArmyType.DefCav, (int)eArmyType.Arch };
        // AddRange is called on req.armytype directly, so this relies on the message creating its
        // repeated field when it is constructed.
        req.armytype.AddRange(types);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SOLDIER_INFO, req);

        // Sent through the two-argument Send with false, like SoldireNumReq.
        _client.Send(packet, false);
    }

    /// <summary>
    /// konoeType is copied into legionType and defaults to 0 when the caller passes only the
    /// request type.
    /// </summary>
    public void SoldireNumReq(int type, int konoeType = 0)
    {
        SoldireNumReq req = new SoldireNumReq();
        req.reqtype = type;
        req.legionType = konoeType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SOLDIER_NUM, req);
        _client.Send(packet, false);
    }

    /// <summary>
    /// Logs both values before building the Supplication message, then sends wishType as stype and
    /// resourceType as rtype.
    /// </summary>
    public void Wish(int wishType, int resourceType)
    {
        Debuger.LogFormat("wishType {0} resourceType {1}", wishType, resourceType);
        Supplication req = new Supplication();
        req.stype = wishType;
        req.rtype = resourceType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_WISH, req);
        _client.Send(packet);
    }

    /// <summary>
    /// Each argument becomes one byte-array entry in parameters, in the same order as given.
    /// Calling Cmd() with no arguments still sends a DebugCmd with an empty list. Passing a null
    /// array would make data.Length throw.
    /// </summary>
    public void Cmd(params string[] data)
    {
        DebugCmd req = new DebugCmd();

        for (int i = 0; i < data.Length; i++)
        {
            string str = data[i];
            req.parameters.Add(GameUtils.StringToBytes(str));
        }

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_DEBUG_CMD, req);
        _client.Send(packet);
    }

    /// <summary>
    /// Sends an empty OpenPayList body; the protocol number alone identifies what is asked for.
    /// </summary>
    public void CostTeam()
    {
        OpenPayList req = new OpenPayList();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_OPEN_PAYLIST, req);
        _client.Send(packet);
    }

    /// <summary>
    /// Despite the parameter name, only one Item is sent. The six values are copied as given, and
    /// the farmer count is also written to the log before sending.
    /// </summary>
    public void BuildReferrenceSend(int option, int btype, int areaID, Item itemList, int cost, int farmer)
    {
        Building req = new Building();
        req.option = option;
        req.areaID = areaID;
        req.btype = btype;
        req.item = itemList;
        req.cost = cost;
        req.farmer = farmer;
        Debuger.Log("BuildOrUpdate_Use_farmerNum to server...  ----> " + farmer);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_BUILD_OPER, req);
        _client.Send(packet);
    }

    /// <summary>
    /// Uses the three-argument Packet constructor with no body. The request carries nothing but its
    /// protocol number.
    /// </summary>
    public void RequestAllianceInfo()
    {
        Debuger.Log("RequestAllianceInfo");
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_INFO);
        _client.Send(packet);
    }

    /// <summary>
    /// The full name, declaration and short name are each turned into bytes, while the language is
    /// sent as an int code in the language field.
    /// </summary>
    public void CreateAlliance(string allianceName, string declaration, string shortNm, int langType)
    {
        CreateAllianceRequest request = new CreateAllianceRequest();
        
        request.a_name = GameUtils.StringToBytes(allianceName);
        request.declaration = GameUtils.StringToBytes(declaration);
        request.s_name = GameUtils.StringToBytes(shortNm);
        request.language = langType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_CREATE_ALLIANCE, request);
        _client.Send(packet);

        Debuger.Log("CreateAlliance");
    }

    /// <summary>
    /// Sends the page number and logs it after sending. No bounds are checked, so page numbering is
    /// whatever the server accepts.
    /// </summary>
    public void RecommendAlliance(int page)
    {
        AllianceListRequest request = new AllianceListRequest();

        request.page = page;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_LIST, request);
        _client.Send(packet);

        Debuger.Log("RecommendAlliance" + page);
    }

    /// <summary>
    /// input is always sent. allianceid is set only when alId is non-null; otherwise it keeps the
    /// message's default, so a plain text search carries no id.
    /// </summary>
    public void SearchAlliance(string input, byte[] alId = null)
    {
        SearchAllianceRequest request = new SearchAllianceRequest();
        request.input = GameUtils.StringToBytes(input);
        if (alId != null)
        {
            request.allianceid = alId;
        }

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_SEARCH_ALLIANCE, request);
        _client.Send(packet);

        Debuger.Log("SearchAlliance " + input);

    }

	/// <summary>
	/// Unlike most alliance requests here, the alliance id arrives as a string and is turned into
	/// bytes. isPublic is copied into is_public_apply.
	/// </summary>
	public void JoinAlliance(string id, string msg, bool isPublic)
	{
        JoinAllianceRequest request = new JoinAllianceRequest();
        request.a_id = GameUtils.StringToBytes(id);
        request.apply_msg = GameUtils.StringToBytes(msg);
        request.is_public_apply = isPublic;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_JOIN_ALLIANCE, request);
        _client.Send(packet);

        Debuger.LogFormat("JoinAlliance id {0} msg {1}", id, msg);
    }

    /// <summary>
    /// Appointing a vice leader, demoting one and transferring leadership each send a single-field
    /// request keyed by the member's uid. Each then logs that uid after the send.
    /// </summary>
    public void AppointViceLeader(long uid)
    {
        SetViceLeaderRequest request = new SetViceLeaderRequest();
        request.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_VICELEADER, request);
        _client.Send(packet);

        Debuger.LogFormat("AppointViceLeader id {0}", uid);
    }

    /// <summary>
    /// Same pattern as AppointViceLeader, but with CancelViceLeaderRequest under
    /// AL_CANCEL_VICELEADER.
    /// </summary>
    public void DemotedToMember(long uid)
    {
        CancelViceLeaderRequest request = new CancelViceLeaderRequest();
        request.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_CANCEL_VICELEADER, request);
        _client.Send(packet);

        Debuger.LogFormat("DemotedToMember id {0}", uid);
    }

    /// <summary>
    /// Carries only the uid of the member who should become leader.
    /// </summary>
    public void TransferLeader(long uid)
    {
        ChangeLeaderRequest request = new ChangeLeaderRequest();
        request.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_CHANGE_LEADER, request);
        _client.Send(packet);

        Debuger.LogFormat("TransferLeader id {0}", uid);
    }

    public void MembereMessage()
    {

    }

    public void AccessMember()
    {

    }

    /// <summary>
    /// Sends the uid of the member to remove and logs it after handing the packet over.
    /// </summary>
    public void KickOutAlliance(long uid)
    {
        KickOutAllianceRequest request = new KickOutAllianceRequest();
        request.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_KICK_OUT_ALLIANCE, request);
        _client.Send(packet);

        Debuger.LogFormat("KickOutAlliance id {0}", uid);
    }

    /// <summary>
    /// Takes a uid like KickOutAlliance but uses RemoveAllianceRequest under AL_QUIT_ALLIANCE.
    /// </summary>
    public void QuitAlliance(long uid)
    {
        RemoveAllianceRequest request = new RemoveAllianceRequest();
        request.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_QUIT_ALLIANCE, request);
        _client.Send(packet);

        Debuger.LogFormat("QuitAlliance id {0}", uid);
    }

    /// <summary>
    /// Single-uid request under AL_REPLACE_LEADER, logged after sending.
    /// </summary>
    public void ReplaceLeader(long uid)
    {
        ReplaceLeaderRequest request = new ReplaceLeaderRequest();
        request.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_REPLACE_LEADER, request);
        _client.Send(packet);

        Debuger.LogFormat("ReplaceLeader id {0}", uid);
    }

    /// <summary>
    /// All the alliance setting methods share AllianceSettingRequest and the AL_ALLIANCE_SETTING
    /// protocol. Each sets exactly one data field plus setting_type and leaves the rest at their
    /// defaults. setting_type is therefore what tells the server which field to read.
    /// </summary>
    public void AllianceOpenCall(bool openCall)
    {
        AllianceSettingRequest request = new AllianceSettingRequest();
        request.is_public_apply = openCall;
        request.setting_type = (int)AllainceSettingType.SET_PUBLIC_APPLY;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_SETTING, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Sends the minimum power for applicants in apply_power, tagged SET_APPLY_POWER.
    /// </summary>
    public void AlliancePowerRequired(int power)
    {
        AllianceSettingRequest request = new AllianceSettingRequest();
        request.apply_power = power;
        request.setting_type = (int)AllainceSettingType.SET_APPLY_POWER;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_SETTING, request);
        _client.Send(packet);
    }

	/// <summary>
	/// Writes the new full name into a_name with SET_NAME.
	/// </summary>
	public void AllianceModifyName(string name)
	{
        AllianceSettingRequest request = new AllianceSettingRequest();
        request.a_name = GameUtils.StringToBytes(name);
        request.setting_type = (int)AllainceSettingType.SET_NAME;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_SETTING, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Writes into the same a_name field as AllianceModifyName. Only the SET_SHORTNAME setting_type
    /// separates the two requests.
    /// </summary>
    public void AllianceModifyShortName(string name)
    {
        AllianceSettingRequest request = new AllianceSettingRequest();
        request.a_name = GameUtils.StringToBytes(name);
        request.setting_type = (int)AllainceSettingType.SET_SHORTNAME;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_SETTING, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Writes the internal declaration with SET_DECLARATION; AllianceModifyExternalDeclaration
    /// fills foreignManifesto instead.
    /// </summary>
    public void AllianceModifyDeclaration(string declaration)
    {
        AllianceSettingRequest request = new AllianceSettingRequest();
        request.declaration = GameUtils.StringToBytes(declaration);
        request.setting_type = (int)AllainceSettingType.SET_DECLARATION;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_SETTING, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Fills foreignManifesto and tags it SET_FOREIGNMANIFESTO, leaving declaration untouched.
    /// </summary>
    public void AllianceModifyExternalDeclaration(string declaration)
    {
        AllianceSettingRequest request = new AllianceSettingRequest();
        request.foreignManifesto = GameUtils.StringToBytes(declaration);
        request.setting_type = (int)AllainceSettingType.SET_FOREIGNMANIFESTO;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_SETTING, request);
        _client.Send(packet);
    }

    /// <summary>
    /// The flag is an int code sent as is with SET_FLAG.
    /// </summary>
    public void AllianceModifyFlag(int flag)
    {
        AllianceSettingRequest request = new AllianceSettingRequest();
        request.flag = flag;
        request.setting_type = (int)AllainceSettingType.SET_FLAG;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_SETTING, request);
        _client.Send(packet);
    }

    /// <summary>
    /// The string overload sends the language as bytes under SET_LANGUAGE. The int overload below
    /// uses languageType and SET_REAL_LANGUAGE, and the argument's type decides which one a call
    /// reaches.
    /// </summary>
    public void AllianceModifyLanguage(string language)
    {
        AllianceSettingRequest request = new AllianceSettingRequest();
        request.language = GameUtils.StringToBytes(language);
        request.setting_type = (int)AllainceSettingType.SET_LANGUAGE;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_SETTING, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Chosen when the caller passes an int. Only languageType is filled, tagged SET_REAL_LANGUAGE.
    /// </summary>
    public void AllianceModifyLanguage(int language)
    {
        AllianceSettingRequest request = new AllianceSettingRequest();
        request.languageType = language;
        request.setting_type = (int)AllainceSettingType.SET_REAL_LANGUAGE;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_SETTING, request);
        _client.Send(packet);
    }

    /// <summary>
    /// No body; the protocol number alone asks for the alliance news.
    /// </summary>
    public void RequestAllianceNews()
    {
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_NEWS);
        _client.Send(packet);
    }

    /// <summary>
    /// apply_res carries the decision: true to accept and false to reject. This method logs before
    /// sending, where most others log after.
    /// </summary>
    public void RequestAllowAllianceApply(long uid, bool agree)
    {
        AllowAllianceApplyRequest request = new AllowAllianceApplyRequest();
        request.uid = uid;
        request.apply_res = agree;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLOW_ALLIANCE_APPLY, request);

        Debuger.LogFormat("RequestAllowAllianceApply uid {0} agree {1}", uid, agree);

        _client.Send(packet);
    }

    /// <summary>
    /// Copies the help id and help type and goes out under a CS_ protocol number rather than the
    /// AL_ ones used by most alliance requests.
    /// </summary>
    public void RequestSendAllianceHelp(int id, int type)
    {
        SendAllianceHelpRequest request = new SendAllianceHelpRequest();
        request.help_id = id;
        request.help_type = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ALLIANCE_HELP, request);
        _client.Send(packet);
        Debuger.Log("Request Send Help");
    }

    /// <summary>
    /// Bodiless request, logged after it is handed to the Client.
    /// </summary>
    public void RequestAllianceHelpList()
    {
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ALLIANCE_HELP_LIST);
        _client.Send(packet);
        Debuger.Log("Request Help List");
    }

    /// <summary>
    /// The request is sent even when hid is null or empty. Afterwards a tracking point is set: a
    /// null or empty hid records SetPoint(AllianceHelp, 0, 0), any other value records
    /// SetPoint(AllianceHelp, 1, -1).
    /// </summary>
    public void RequestHelpAlliancePlayer(string hid)
    {
        HelpAllianceMemberRequest request = new HelpAllianceMemberRequest();
        request.hid = GameUtils.StringToBytes(hid);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_HELP_ALLIANCE_MEMBER, request);
        _client.Send(packet);
        if (string.IsNullOrEmpty(hid))
        {
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceHelp, 0, 0);
        }
        else
        {
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceHelp, 1, -1);
        }
    }

    /// <summary>
    /// The invite requests here each send an empty body or a single uid, under their own protocol
    /// numbers.
    /// </summary>
    public void RequestInviteList()
    {
        InviteList request = new InviteList();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_INVITE_LIST, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Carries only the uid of the player being invited.
    /// </summary>
    public void RequestInvitePlayer(long uid)
    {
        InvitePlayer request = new InvitePlayer();
        request.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_INVITE_PLAYER, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Empty FreshInvite body under CS_FRESH_INVITE.
    /// </summary>
    public void RequestRefreshInviteList()
    {
        FreshInvite request = new FreshInvite();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FRESH_INVITE, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Empty AccInviteFresh body; only the protocol number differs from the plain refresh.
    /// </summary>
    public void RequestAccInviteFresh()
    {
        AccInviteFresh request = new AccInviteFresh();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACC_INVITE_FRESH, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求所有任务的列表
    /// </summary>
    public void SendTaskList()
    {
        // The TaskList body is empty; the server answers by protocol number alone.
        TaskList request = new TaskList();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_TASK_BOARD_LIST, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 领取任务的奖励
    /// </summary>
    /// <param name="questTableId">任务的ID</param>
    /// <param name="type">0:成功完成，1:失败结束</param>
    public void SendTaskDraw(int questTableId, int type)
    {
        // The table id goes into tid and the 0/1 outcome code into type, unchanged.
        TaskDraw request = new TaskDraw();
        request.tid = questTableId;
        request.type = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_TASK_BOARD_DRAW, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 升级科技
    /// </summary>
    public void TechnologyUpgrade(int oper, int armyType, int ctl)
    {
        // Copies oper, armyType and ctl without checks and logs before handing the packet over.
        TechnologyUp request = new TechnologyUp();
        request.oper = oper;
        request.armyType = armyType;
        request.ctl = ctl;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_TECHNIQUE_UPGRADE, request);
        Debuger.Log("Send technology upgrade");
        _client.Send(packet);
    }

    /// <summary>
    /// 科技加速
    /// </summary>
    /// <param name="accType">1:钻石加速 2:道具加速</param>
    /// <param name="item">加速道具</param>
    public void TechnologyAccUpgrade(int accType, Item item = null)
    {
        // When the caller omits item, the request carries a null item. That suits acceleration
        // that uses no item.
        AccTechnologyUp request = new AccTechnologyUp();
        request.oper = accType;
        request.item = item;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_TECHNIQUE_UPGRADE_ACC, request);
        Debuger.Log("Send TechnologyAccUpgrade");
        _client.Send(packet);
    }

    /// <summary>
    /// 取消科技研发
    /// </summary>
    public void TechnologyCancel()
    {
        // Empty body; there is one research queue to cancel, so no id is needed.
        CancelUpdate request = new CancelUpdate();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_TECHNIQUE_CACCEL_UPDATE, request);
        Debuger.Log("Send TechnologyCancel");
        _client.Send(packet);
    }

    public void TechnologyComplete(int areaId)
    {
    }
    #region 发送建筑交换位置
    /// <summary>
    /// 发送建筑交换位置
    /// </summary>
    /// <param name="pos1">原建筑的位置</param>
    /// <param name="pos2">目标建筑的位置</param>
    public void SendBuildChangePos(int pos1, int pos2,int type)
    {
        // pos1 becomes srcID, pos2 becomes tarID and type goes into oper.
        BuildExchange req = new BuildExchange();
        req.srcID = pos1;
        req.tarID = pos2;
        req.oper = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_CHANGE_BUILD, req);
        _client.Send(packet);
    }
    #endregion
    /// <summary>
    /// The three bools map to ints differently. isfirst true becomes 0 and false becomes 1, while
    /// hasItem and isInputComplete map true to 1. For example, (true, true, false) sends isfirst 0,
    /// useItem 1 and ready 0.
    /// </summary>
    public void ChangeName(string name, bool isfirst, bool hasItem, bool isInputComplete)
    {
        NameRequest req = new NameRequest();
        req.nickname = GameUtils.StringToBytes(name);
        req.isfirst = isfirst == true ? 0 : 1;
        req.useItem = hasItem == true ? 1 : 0;
        req.ready = isInputComplete == true ? 1 : 0;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_NickName_Modify, req);
        _client.Send(packet);
    }

    public void HospitalState()
    {
        // Empty HospitalReq body asking for the hospital state.
        var req = new HospitalReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_HOSPITAL_REQ, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 治疗伤病
    /// </summary>
    public void CureSolider(Soldier soldier, int oper = 0)
    {
        // The caller's Soldier object is stored by reference, and oper defaults to 0.
        var req = new CureSoldier();
        req.soldier = soldier;
        req.oper = oper;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_CURE_SOLDIER, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 一键治疗
    /// </summary>
    public void CureAllSolider()
    {
        // Empty body; the server treats it as cure-all, with nothing listed.
        var req = new CureAllSoldier();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_CURE_ALL_SOLDIER, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 领取治疗完的士兵
    /// </summary>
    public void GetAutoCureCompleteSolider()
    {
        // Empty body collecting soldiers whose cure has finished.
        var req = new DrawCureSoldier();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_DRAW_CURE_SOLDIER, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 医院切换显示类型
    /// </summary>
    public void HospitalChangeType(int type)
    {
        // Only the soldier type to show is sent.
        var req = new HospitalChangeTypeReq();
        req.soldierType = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_HOSPITAL_CHANGETYPE, req);
        _client.Send(packet);
    }

    public void LargeMapOwnerDetail(long id)
    {
    }

    public void SendAddArrow(int oper = 0)
    {
        // oper defaults to 0. The log line runs after the send.
        AddBolt req = new AddBolt();
        req.oper = oper;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ADD_BOLT, req);
        _client.Send(packet);
        Debuger.Log("SendAddArrow");
    }

    public void FasterBuy(int resType, int resId, int num)
    {
        // resType goes to rtype and resId to rid, with num as the count.
        FasterBuy req = new FasterBuy();
        req.rtype = resType;
        req.rid = resId;
        req.num = num;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FAST_BUY, req);
        _client.Send(packet);
    }

    /// <summary>
    /// The string overload turns the text into bytes and defaults extType to None. The byte[]
    /// overload below sends the bytes as given and defaults to WarInfoShared, so the two overloads
    /// have different defaults.
    /// </summary>
    public void SendChat(ChatType type, string msg,long uid = 0, ChatExtType extType = ChatExtType.None)
    {
        UserChat request = new UserChat();
        // ChatType and ChatExtType are narrowed to byte, so only codes 0 to 255 fit these fields.
        request.type = (byte)type;
        request.message = GameUtils.StringToBytes(msg);
        request.uid = uid;
        request.childtype = (byte)extType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_CHAT, request);
        _client.Send(packet);
    }

    /// <summary>
    /// For already-encoded payloads such as shared war info. msg is placed into the message without
    /// conversion.
    /// </summary>
    public void SendChat(ChatType type, byte[] msg, long uid = 0, ChatExtType extType = ChatExtType.WarInfoShared)
    {
        UserChat request = new UserChat();
        request.type = (byte)type;
        request.message = msg;
        request.uid = uid;
        request.childtype = (byte)extType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_CHAT, request);
        _client.Send(packet);
    }

    public void AllianceChatMsgReq()
    {
        // Nothing is sent while the player's allianceId is null or empty, and the caller gets no
        // sign that the request was skipped.
        if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            AllianceChatMsgReq request = new AllianceChatMsgReq();
            Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_CHAT_MSG_REQ, request);
            // Uses the two-argument Send with false, like the other background fetches in this
            // class.
            _client.Send(packet, false);
        }
    }

    public void SetMsgLock(ChatType type)
    {
        // The ChatType is narrowed to a byte in msg_lock, so the channel code must fit in 0 to
        // 255.
        SetMsgLock request = new SetMsgLock();
        request.msg_lock = (byte)type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MSG_LOCK_CHANNEL, request);
        _client.Send(packet, false);
    }

    public void UserPrivateListReq()
    {
        // Empty body requesting the private chat list, sent with false as Send's second argument.
        UserPrivateListReq request = new UserPrivateListReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_PRIVATE_LIST, request);
        _client.Send(packet, false);
    }

    public void UserOncePrivateReq(long uid, long msgId)
    {
        // uid is always sent, but messageid is set only for a non-zero msgId. For example, msgId 0
        // leaves the field at its default, while 12345 sends 12345. 0 therefore cannot be sent as
        // a real message id.
        UserOncePrivateReq request = new UserOncePrivateReq();
        request.uid = uid;
        if (msgId != 0)
        {
            request.messageid = msgId;
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_ONCE_PRIVATE_MSG, request);
        _client.Send(packet);
    }
    #region 世界和联盟信息列表请求
    /// <summary>
    /// 世界和联盟信息列表请求
    /// </summary>
    public void WorldOrAllianceMsgListReq(int reqType,long msgId=0)
    {
        // Same rule as UserOncePrivateReq: a msgId of 0, the default, leaves messageid unset.
        // reqType picks between the world and alliance lists.
        GetMessageReq request = new GetMessageReq();
        request.type = reqType;
        if (msgId != 0)
        {
            request.messageid = msgId;
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ALLIANCE_AND_WORLD_MSG_REQ, request);
        _client.Send(packet);
    }
    #endregion
    public void SignReq()
    {
        // Empty SignReq body.
        SignReq request = new SignReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SIGN_REQ, request);
        _client.Send(packet);
    }

    public void SendOutFire()
    {
        // Empty OutFire body.
        OutFire request = new OutFire();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_OUT_FIRE, request);
        _client.Send(packet);
    }

    public void SendModifyWall(int type)
    {
        // Sends a single wall operation code in type.
        ModifyWall request = new ModifyWall();
        request.type = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MODIFY_WALL, request);
        _client.Send(packet);
    }


    public void SendQueryMapInfo(Position start, Position end, Position center)
    {
        // The three positions are stored by reference. The request goes out with false as the
        // second argument on both routes.
        QueryMapInfo request = new QueryMapInfo();
        request.start = start;
        request.end = end;
        request.center = center;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_QUERY_MAP_INFORMATION, request);

        // On a cross-server map the query has to go through SendMap; otherwise the normal Send
        // path carries it.
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            _client.SendMap(packet, false);
        }
        else
        {
            _client.Send(packet, false);
        }
    }

    public void SendLeaveMap()
    {
        // Always uses Send, even while isCrossServer is set, unlike the map query above.
        LeaveMap request = new LeaveMap();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_LEAVE_MAP, request);
        _client.Send(packet);
    }

    public void SendMoveCity(int posX, int posY, bool isItem)
    {
        // isItem true becomes oper 1 and false becomes oper 0; x and y are copied as given.
        MoveCity request = new MoveCity();
        request.x = posX;
        request.y = posY;
        request.oper = isItem ? 1 : 0;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MOVE_CITY, request);
        _client.Send(packet);
    }

    public void SiegeAttackPos(int siegeType,SMapPos pos)
    {
        // SMapPos is copied field by field into a new Position, so the caller's struct or object
        // is not referenced by the request. Routing follows isCrossServer, with true as the second
        // argument.
        WeaponAtkCastleReq request = new WeaponAtkCastleReq();
        request.weapon_id = siegeType;
        request.pos = new Position();
        request.pos.x = pos.x;
        request.pos.y = pos.y;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.SC_WEAPON_ATK_CASTLE_REQ, request);
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            _client.SendMap(packet, true);
        }
        else
        {
            _client.Send(packet, true);
        }
    }

    public void SiegeStopAttackPos(int siegeType)
    {
        // Only the weapon id is sent, and routing follows the same isCrossServer rule as
        // SiegeAttackPos.
        StopWeaponAtkCastleReq request = new StopWeaponAtkCastleReq();
        request.weapon_id = siegeType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.SC_STOP_WEAPON_ATK_CASTLE_REQ, request);
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            _client.SendMap(packet, true);
        }
        else
        {
            _client.Send(packet, true);
        }
    }

    public void SendRebuildCity()
    {
        // Empty RebuildCity body.
        RebuildCity request = new RebuildCity();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_REBUILD_CITY, request);
        _client.Send(packet);
    }

    /// <summary>
    /// On a cross-server map the call is handed to SendCrossGoForBattle and returns early. That
    /// message has no time or finance fields, so massTime and infos are not sent on that path.
    /// Otherwise a GoForBattle is built here and sent through Send.
    /// </summary>
    public void SendGoForBattle(string mid, long uid, List<BattleSoldier> army, int type, int massTime = 0, List<FinanceInfo> infos = null,Position pos= null)
    {
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            if (pos != null)
            {
                SendCrossGoForBattle(mid, uid, army, type, pos);
            }
            else
            {
                SendCrossGoForBattle(mid, uid, army, type);
            }
            return;
        }
        GoForBattle request = new GoForBattle();
        request.mid = GameUtils.StringToBytes(mid);
        request.uid = uid;
        request.type = type;
        request.time = massTime;
        // A null infos leaves info empty. A non-null list, even an empty one, is appended in full.
        if (infos != null)
        {
            request.info.AddRange(infos);
        }

        // A null or empty army leaves the army list empty instead of throwing. For example,
        // passing null with type set still sends the march request.
        if (army != null && army.Count > 0)
        {
            request.army.AddRange(army);
        }
        // pos stays at the message default unless the caller supplies one.
        if (pos != null)
        {
            request.pos = pos;
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_GO_FOR_BATTLE, request);
        _client.Send(packet);
    }



    public void SendCallBackMarch(byte[] gfbID)
    {
        // The march id is forwarded as the caller's byte array, without conversion.
        CallBackMarch request = new CallBackMarch();
        request.gfbID = gfbID;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_CALL_BACK_MARCH, request);
        _client.Send(packet);
    }

    public void SendAccCallBackMarch(byte[] gfbID)
    {
        // Same march id as SendCallBackMarch, under the accelerated-recall protocol.
        AccCallBackMarch request = new AccCallBackMarch();
        request.gfbID = gfbID;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACC_CALL_BACK_MARCH, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Both fields are always written: uid defaults to 0 and nickName to the empty string. Routing
    /// follows isCrossServer.
    /// </summary>
    public void SendQueryLordInfo(long uid = 0, string nickName = "")
    {
        QueryLordInfo request = new QueryLordInfo();
        request.uid = uid;
        request.nickName = GameUtils.StringToBytes(nickName);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_QUERY_LORD_INFO, request);

        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            _client.SendMap(packet, true);
        }
        else
        {
            _client.Send(packet, true);
        }
    }

    /// <summary>
    /// Sends the march id and owner uid, routed through SendMap while isCrossServer is set.
    /// </summary>
    public void SendQueryArmyInfo(byte[] gfbID, long uid)
    {
        QueryArmyInfo request = new QueryArmyInfo();
        request.gfbID = gfbID;
        request.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_QUERY_ARMY_INFO, request);

        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            _client.SendMap(packet, true);
        }
        else
        {
            _client.Send(packet, true);
        }
    }

    /// <summary>
    /// Empty SpyInfoReq body.
    /// </summary>
    public void SpyInfoReq()
    {
        SpyInfoReq request = new SpyInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SPY_INFO, request);
        _client.Send(packet);
    }

    /// <summary>
    /// spy_id is the caller's byte array as given.
    /// </summary>
    public void ReadSpyInfoReq(byte[] id)
    {
        ReadSpyInfoReq request = new ReadSpyInfoReq();
        request.spy_id = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_READ_SPY_INFO, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Same spy_id key as ReadSpyInfoReq, with the delete protocol.
    /// </summary>
    public void DelSpyInfoReq(byte[] id)
    {
        DelSpyInfoReq request = new DelSpyInfoReq();
        request.spy_id = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_DEL_SPY_INFO, request);
        _client.Send(packet);
    }

    /// <summary>
    /// The order id string is turned into bytes in orderID and sent under SC_ORDER_STATE_RES.
    /// </summary>
    public void SendRequireBuyedDiamond(string gameOrderId)
    {
        PayInfo request = new PayInfo();
        request.orderID = GameUtils.StringToBytes(gameOrderId);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.SC_ORDER_STATE_RES, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 已经看过的战报删除
    /// </summary>
    public void SendBattleResult()
    {
        // Empty body; the server decides which reports it applies to.
        BattleResult request = new BattleResult();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_BATTLE_RESULT, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 新战报详情
    /// </summary>
    public void SendBattleResultNew(int type,long id)
    {
        // type and id are copied straight into the list request.
        MsgWarReportListReq request = new MsgWarReportListReq();
        request.type = type;
        request.id = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_WarReport_List_Req, request);
        _client.Send(packet);
    }
    //战报类型清单
    public void SendWarReportTypeReq()
    {
        // Empty body asking for the report type list.
        MsgWarReportTypeReq request = new MsgWarReportTypeReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_WarReport_Type_Req, request);
        _client.Send(packet);
    }
    /// <summary>
    /// Copies each id in order. type is not a parameter: it is read from
    /// WarInfoDatabase.currentSortType when the call is made. An empty list sends no ids, and a
    /// null list throws on ids.Count.
    /// </summary>
    public void SendWarReportDel(List<long> ids)
    {
        WarReportDel request = new WarReportDel();
        for (int i = 0; i < ids.Count; i++)
        {
            request.ids.Add(ids[i]);
        }

        request.type = (int)DatabaseManager.WarInfoDatabase.currentSortType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_WarReport_Del, request);
        _client.Send(packet);
    }

    /// <summary>
    /// The sort type enum is cast to its int code.
    /// </summary>
    public void SendDrawWarReport(long longId, WarInfoSortType type)
    {
        DrawWarReport request = new DrawWarReport();
        request.id = longId;
        request.type = (int)type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_DrawWarReport_Req, request);
        _client.Send(packet);
    }

    /// <summary>
    /// Bodiless request; only the protocol number goes out.
    /// </summary>
    public void SendWarSituation()
    {
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_WarSituation_Req);
        _client.Send(packet);
    }

    
    /// <summary>
    /// key is a byte array placed in sBuildKey without conversion.
    /// </summary>
    public void ReinforceStatusReq(int type, byte[] key, long uid)
    {
        ReinforceStatusReq request = new ReinforceStatusReq();
        request.type = type;
        request.sBuildKey = key;
        request.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_Reinforce_Status_Req, request);
        _client.Send(packet);
    }
    
    /// <summary>
    /// The push registration id is sent in the field named deviceid.
    /// </summary>
    public void SendGCMId(string gcmid)
    {
        GcmRegister request = new GcmRegister();
        request.deviceid = GameUtils.StringToBytes(gcmid);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_Gcm_Register, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 绑定账号信息请求
    /// </summary>
    public void RequsetAccountStatus()
    {
        // Empty AccountStatus body.
        AccountStatus req = new AccountStatus();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_Account_Status, req);
        _client.Send(packet);
    }
    /// <summary>
    /// 绑定账号请求
    /// userId 绑定账号的openid
    /// bindType 绑定账号类型
    /// </summary>
    public void RequsetBindAccount(string userId, int bindType)
    {
        Debuger.Log("RequsetBindAccount:userId=" + userId + "  bindType=" + bindType);
        // Logs the userId and bind type, then sends userId as bytes in toaccount.
        AccountBind req = new AccountBind();
        req.toaccount = GameUtils.StringToBytes(userId);
        req.type = bindType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_Account_Bind, req);
        _client.Send(packet);
    }
    public void RequsetAccountSwitch(string userId, int bindType)
    {
        // userId goes into openid, and the id is logged after the packet is handed over.
        SwitchAccount req = new SwitchAccount();
        req.openid = GameUtils.StringToBytes(userId);
        req.type = bindType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_Account_Switch, req);
        _client.Send(packet);
        Debuger.Log("printuserid:" + userId);
    }
    /// <summary>
    /// 解除绑定账号请求
    /// </summary>
    public void RequestAccountUnbind(int bindType)
    {
        // Carries only the bind type to remove.
        AccountUnBind req = new AccountUnBind();
        req.type = bindType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_Account_Unbind, req);
        _client.Send(packet);
    }


    /// <summary>
    /// The deviceId argument is sent in the openid field, with bindType as type.
    /// </summary>
    public void RequestNewGame(int bindType, string deviceId)
    {
        NewGame req = new NewGame();
        req.type = bindType;
        req.openid = GameUtils.StringToBytes(deviceId);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_Account_New, req);
        _client.Send(packet);
    }

    //请求服务器时间
    public void RequsetServerTime()
    {
        // Empty request; the reply carries the server time.
        SystenTime req = new SystenTime();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_Systen_Time, req);
        _client.Send(packet);
    }
    /// <summary>
    /// Empty ClearTest body.
    /// </summary>
    public void SendClearTest()
    {
        ClearTest req = new ClearTest();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_CLEAR_TEST, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 邀请列表
    /// </summary>
    public void SendRequestInvite()
    {
        // Empty body requesting the invite list.
        RequestInvite req = new RequestInvite();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_REQUEST_INVITE, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 同意接受邀请
    /// </summary>
    public void SendAcceptInvite(byte[] aid)
    {
        // aid is the alliance id as the caller's byte array.
        AcceptInvite req = new AcceptInvite();
        req.aid = aid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACCEPT_INVITE, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 拒绝邀请
    /// </summary>
    public void SendRefuseInvite(byte[] aid)
    {
        // Same aid key as SendAcceptInvite, under the refuse protocol.
        RefuseInvite req = new RefuseInvite();
        req.aid = aid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_REFUSE_INVITE, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 获取个人排行榜
    /// </summary>
    public void RequestUserRank()
    {
        // Empty body.
        UserRank req = new UserRank();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_GET_USER_RANK, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 对个人排行榜的玩家点赞
    /// </summary>
    public void RequestPraiseUser(long uid)
    {
        // Carries only the uid of the ranked player.
        PraiseUser req = new PraiseUser();
        req.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_PRAISE_USER, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 获取联盟排行榜
    /// </summary>
    public void RequestAllianceRank()
    {
        // Empty body.
        AllianceRank req = new AllianceRank();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_GET_ALLIANCE_RANK, req);
        _client.Send(packet);
    }

    #region 洪福
    //请求洪福界面信息
    public void RequestAllianceWeal()
    {
        // Sends an empty ContributeInfoRsp object as the body under CS_ALLIANCE_CONTRIBUTE_INFO.
        ContributeInfoRsp req = new ContributeInfoRsp();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ALLIANCE_CONTRIBUTE_INFO, req);
        _client.Send(packet);
    }
    //培养
    public void AllianceDevotion(int level)
    {
        // The level value is copied unchanged.
        ContributeReq req = new ContributeReq();
        req.level = level;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ALLIANCE_CONTRIBUTE, req);
        _client.Send(packet);
    }
    //领取洪福奖励
    public void GetAllianceWeal()
    {
        // Empty body.
        DrawContributionReq req = new DrawContributionReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ALLIANCE_CONTRIBUTE_DRAW, req);
        _client.Send(packet);
    }
    //免除洪福cd
    public void RemoveDevotionCD()
    {
        // type is always 1; no caller can choose another value through this method.
        RemoveCDReq req = new RemoveCDReq();
        req.type = 1;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ALLIANCE_CONTRIBUTE_REMOVED, req);
        _client.Send(packet);
    }

    #endregion
    /// <summary>
    /// 心跳
    /// </summary>
    public void SendHeartBeat()
    {
        // When isCrossServer is set, the same Packet object is first passed to SendMap and then
        // also to Send, so two connections receive a heartbeat. Otherwise only Send is used.
        HeartBeat request = new HeartBeat();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_HEARTBEAT, request);
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            _client.SendMap(packet, false);
        }

        _client.Send(packet, false);
    }

    /// <summary>
    /// use defaults to 0 and is sent as useMoney.
    /// </summary>
    public void SendUnlockGrid(int gridLimitId, int use = 0)
    {
        UnlockArea req = new UnlockArea();
        req.areaID = gridLimitId;
        req.useMoney = use;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_AREALIMIT_GET, req);
        _client.Send(packet);
    }

    public void QueryAssistanceReq(long userId)
    {
        // The target's uid goes out under CS_SCOUT_INFORMATION.
        QueryAssistanceReq req = new QueryAssistanceReq();
        req.uid = userId;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SCOUT_INFORMATION, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 发送协防信息
    /// </summary>
    public void AssistOtherReq(long uid, List<BattleSoldier> soldierList)
    {
        // soldierList must be non-null because Count is read. An empty list leaves soldiers empty.
        AssistOtherReq req = new AssistOtherReq();
        req.uid = uid;
        if (soldierList.Count > 0)
        {
            req.soldiers.AddRange(soldierList);
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SEND_ASSIST, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 切换名将头像
    /// </summary>
    public void SendChangeFigure(int figure)
    {
        // Each of the following requests is built with an object initializer and one or two
        // fields.
        ChangeFigure req = new ChangeFigure()
        {
            figure = figure,
        };

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_CHANGE_FIGURE, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 查看其他玩家的天赋
    /// </summary>
    public void SendRequestTalent(long uid)
    {
        // Carries only the uid whose talents are being viewed.
        QueryTalent req = new QueryTalent()
        {
            uid = uid
        };
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_QUERY_TALENT, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求激活天赋
    /// </summary>
    public void RequsetActiveTalent(int level, int talent)
    {
        // level and talent are copied without range checks.
        ActiveTalent req = new ActiveTalent()
        {
            level = level,
            talent = talent
        };

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVE_TALENT, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求重置天赋
    /// </summary>
    public void RequsetChangeTalent(int level, int talent, bool Use_item)
    {
        // The bool Use_item is sent as use_item.
        ChangeTalent req = new ChangeTalent()
        {
            level = level,
            talent = talent,
            use_item = Use_item
        };

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_CHANGE_TALENT, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求更换主角头像
    /// </summary>
    public void RequestChangeThraneIcon(int icon)
    {
        // iconID receives the chosen icon number.
        ModifyIcon req = new ModifyIcon()
        {
            iconID = icon
        };

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ICON_MODIFY, req);
        _client.Send(packet);
    }

    public void SendUploadIcon(int iconid)
    {
        // The icon id is sent in the icon field.
        UploadIcon req = new UploadIcon()
        {
            icon = iconid
        };

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ICON_UPLOAD, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求装备列表
    /// </summary>
    /// <param name="eType">类型 1:血量 2：伤害 3：免伤</param>
    public void SendEquipmentListRequset(int eType)
    {
        // Sent with false as Send's second argument.
        EquipmentListReq req = new EquipmentListReq()
        {
            type = eType
        };

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_EQUIPMENT_LIST, req);
        _client.Send(packet, false);
    }

    /// <summary>
    /// 佩戴/脱下/替换装备
    /// </summary>
    /// <param name="eType">类型 1:血量 2：伤害 3：免伤</param>
    /// <param name="id">装备配置ID</param>
    /// <param name="newId">替换后的新装备配置Id 仅在替换时才需要传</param>
    public void SendDealEquipmentReq(int eType, int id, long newId = 0)
    {
        // newId is a long that defaults to 0 when not replacing. id goes into optId.
        DealEquipmentReq req = new DealEquipmentReq()
        {
            type = eType,
            optId = id,
            newid = newId
        };

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_DEAL_EQUIPMENT, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 主动技能使用
    /// </summary>
    public void SendRequestUseSkill(int sType)
    {
        // The skill type is sent in miSkillType.
        UserSkillUseReq req = new UserSkillUseReq()
        {
            miSkillType = sType
        };

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_SKILL_USE, req);
        _client.Send(packet);
    }

    public void AssistMoveBackReq(byte[] queueId)
    {
        // queueId is stored as ekey unchanged.
        AssistMoveBackReq req = new AssistMoveBackReq();
        req.ekey = queueId;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ASSIST_MOVEBACK, req);
        _client.Send(packet);
    }

    public void AssistCallBackReq(byte[] queueId)
    {
        // Same ekey key as AssistMoveBackReq, under the callback protocol.
        AssistCallBackReq req = new AssistCallBackReq();
        req.ekey = queueId;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ASSIST_CALLBACK, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 设置陈列室
    /// </summary>
    public void SendSetFormation(int queueId, List<Soldier> armys)
    {
        // A null or empty armys list leaves soldier empty, which still sends the formation slot
        // number.
        SetFormation req = new SetFormation();
        req.seq = queueId;
        if (armys != null && armys.Count > 0)
        {
            req.soldier.AddRange(armys);
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SET_FORMATION, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 查询陈列室
    /// </summary>
    public void SendQueryFormation()
    {
        // Empty QueryFormation body.
        QueryFormation req = new QueryFormation();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_QUREY_FORMATION, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 集结中是否可以移军
    /// </summary>
    public void SendQueryArmyStatus()
    {
        // Empty body under CS_MOVE_AWAY_ARMY.
        QueryArmyStatus req = new QueryArmyStatus();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MOVE_AWAY_ARMY, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 领取联盟帮助值
    /// </summary>
    public void AllianceAssInfoReq()
    {
        // Like AllianceChatMsgReq, this is skipped silently when the player has no allianceId, and
        // it uses Send with false.
        if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            AllianceAssInfoReq req = new AllianceAssInfoReq();
            Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_ASS_INFO_REQ, req);
            _client.Send(packet, false);
        }
    }

    /// <summary>
    /// 领取税收
    /// </summary>
    public void SendDrawTax()
    {
        // Empty DrawTax body.
        DrawTax req = new DrawTax();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_DRAW_TAX, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 获取是否新手
    /// </summary>
    public void QueryNewbid()
    {
        // Empty body asking for the newbie status.
        QueryNewbid req = new QueryNewbid();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_QUERY_NEWBID, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 通知新手ID
    /// </summary>
    public void SetNewbie(int nid)
    {
        // Sends the current newbie step id with false as the second argument.
        SetNewbie req = new SetNewbie();
        req.nid = nid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SET_NEWBIE, req);
        _client.Send(packet, false);
    }

    public void QueryEmptyResource(int nid)
    {
        // The nid value is copied into the request unchanged.
        QueryEmptyResource req = new QueryEmptyResource();
        req.nid = nid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_EMPTY_RESOURCE, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 跳过新手
    /// </summary>
    public void JumpNewbie()
    {
        // Empty JumpNewbie body.
        JumpNewbie req = new JumpNewbie();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_JUMP_NEWBIE, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 新手结束通知
    /// </summary>
    public void SetNewbieEnd()
    {
        // Empty SetNewbieEnd body.
        SetNewbieEnd req = new SetNewbieEnd();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_END_NEWBIE, req);
        _client.Send(packet);
    }

    public void UserToGatherReq(long uid, byte[] gatherId, List<BattleSoldier> soldierList)
    {
        // soldierList must be non-null because its Count is read. gatherId is passed through as
        // ekey.
        UserToGather req = new UserToGather();
        req.uid = uid;
        req.ekey = gatherId;
        if (soldierList.Count > 0)
        {
            req.soldier.AddRange(soldierList);
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_TOGATHER, req);
        _client.Send(packet);
    }


    public void RepatriateUserReq(byte[] massId, byte[] queueId)
    {
        // massId goes to key and queueId to part, both as the caller's byte arrays.
        RepatriateUser req = new RepatriateUser();
        req.key = massId;
        req.part = queueId;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_REPATRIATE, req);
        _client.Send(packet);
    }

    public void GatherStatusReq(long uid, byte[] gatherId)
    {
        // uid and the gathering's ekey identify whose status is asked for.
        GatherStatus req = new GatherStatus();
        req.uid = uid;
        req.ekey = gatherId;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_GATHER_STATUS, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 解散集结
    /// </summary>
    /// <param name="gatherId">集结队列ID</param>
    public void GatherDissolveReq(byte[] gatherId)
    {
        // Only the gathering key is sent.
        GatherDissolve req = new GatherDissolve();
        req.ekey = gatherId;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_GATHER_DISSOLVE, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求任务条
    /// </summary>
    public void SendMissionbar()
    {
        // Empty body.
        MissionbarInfo req = new MissionbarInfo();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MissionBar_Info, req);
        _client.Send(packet);
    }
    
    /// <summary>
    /// 刷新任务条品质
    /// </summary>
    public void SendMissionbarRef()
    {
        // Empty body.
        MissionbarRef req = new MissionbarRef();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MissionBar_Ref, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 提升任务条品质
    /// </summary>
    public void SendUpdateQuality()
    {
        // Empty body.
        MissionbarUp req = new MissionbarUp();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MissionBar_Up, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 完成任务 
    /// </summary>
    /// <param name="id">任务id</param>
    public void SendMissionbarComplete(int id)
    {
        // The task id is sent in mindex.
        MissionbarComplete req = new MissionbarComplete();
        req.mindex = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MissionBar_Complete, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 购买攻击NPC
    /// </summary>
    public void SendBuyNpcAttack()
    {
        // Empty BuyNpcAttack body.
        BuyNpcAttack req = new BuyNpcAttack();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_BUYNPCATTACK, req);
        _client.Send(packet);
    }

    public void SendMarchNpcStatus()
    {
        // Empty MarchNpcStatus body.
        MarchNpcStatus req = new MarchNpcStatus();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MARCH_NPC_STATUS, req);
        _client.Send(packet);
    }

    public void SendQueryMonster(int type,int level)
    {
        // type and level are copied and sent under SC_DETECT_MONSTER_REQ.
        QueryMonster req = new QueryMonster();
        req.type = type;
        req.level = level;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.SC_DETECT_MONSTER_REQ, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 商城快速购买
    /// </summary>
    /// <param name="shopType">商品类型</param>
    /// <param name="shopId">商品ID</param>
    /// <param name="num">购买数量</param>
    public void SendFastShopBuyReq(int shopType, int shopId, int num)
    {
        // Three ints copied unchanged: type, shopid and num.
        ShopQuickBuyReq req = new ShopQuickBuyReq();
        req.type = shopType;
        req.shopid = shopId;
        req.num = num;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SHOP_FAST, req);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求资源保护系统
    /// </summary>
    public void SendProtectInfo()
    {
        // Empty body.
        ProtectInfo req = new ProtectInfo();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_RESOURCE_PROTECT_INFO, req);
        _client.Send(packet);
    }

    public void SendShopBuyReq(int shopid, int buyCount)
    {
        // buyCount is sent in num.
        ShopBuyReq request = new ShopBuyReq();
        request.shopid = shopid;
        request.num = buyCount;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SHOP_BUY, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求联盟商店所有的类型信息
    /// </summary>
    public void SendAllianceShopInfo()
    {
        // Empty body.
        AllianceShopInfo request = new AllianceShopInfo();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_SHOP_INFO, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求联盟商店购买操作
    /// </summary>
    /// <param name="id">购买导具ID</param>
    /// <param name="num">购买数量</param>
    public void SendAllianceShopBuy(int id, int num)
    {
        // Item id and quantity are copied as given.
        AllianceShopBuy request = new AllianceShopBuy();
        request.id = id;
        request.num = num;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_SHOP_BUY, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求联盟科技信息
    /// </summary>
    public void RequestAllianceTech()
    {
        // Empty body.
        AllianceTechInfo request = new AllianceTechInfo();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_TECH_INFO, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求联盟科技投票
    /// </summary>
    /// <param name="type">投票类型</param>
    public void RequestAllianceVote(int type)
    {
        // The voted tech type is sent in techType.
        AllianceVote request = new AllianceVote();
        request.techType = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_VOTE, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求联盟科技升级
    /// </summary>
    /// <param name="type">科技类型</param>
    public void RequestAllianceTechUpgrade(int type)
    {
        // Same techType field as the vote request.
        AllianceTechUpgrade request = new AllianceTechUpgrade();
        request.techType = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_TECH_UPGRADE, request);
        _client.Send(packet);
    }

    public void SendSignListReq()
    {
        // Sent with false as Send's second argument.
        SignListReq request = new SignListReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SIGN_LIST, request);
        _client.Send(packet, false);
    }

    public void SendSignRewardReq()
    {
        // Empty SignRewardReq body.
        SignRewardReq request = new SignRewardReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SIGN_REWARD, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求宝石处理
    /// </summary>
    /// <param name="gemstoneid">宝石配置ID</param>
    /// <param name="equipmentid">装备UID</param>
    /// <param name="opttype">1:上装备 2:取下装备</param>
    /// <param name="weartype">1:血量 2:伤害 3:免伤</param>
    /// <param name="index">宝石的位置</param>
    public void SendDealGemstoneReq(int gemstoneid,int equipmentid,int opttype,int weartype,long newid,int index)
    {
        // All six values go into same-named fields without checks, newid among them.
        DealGemstoneReq request = new DealGemstoneReq();
        request.gemstoneid = gemstoneid;
        request.equipmentid = equipmentid;
        request.opttype = opttype;
        request.weartype = weartype;
        request.newid = newid;
        request.index = index;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_DEAL_GEMSTONE, request);
        _client.Send(packet);
    }

    public void SendCombineGemstoneReq(int gemstoneid,int combinestoneid)
    {
        // gemstoneid and combinestoneid are copied unchanged.
        CombineGemstoneReq request = new CombineGemstoneReq();
        request.gemstoneid = gemstoneid;
        request.combinestoneid = combinestoneid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_COMBINE_GEMSTONE, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 主动技能的升级
    /// </summary>
    /// <param name="upgradeType">秒/操作/1:秒 2:钻石 3:道具</param>
    /// <param name="skillType">主动技能类型</param>
    public void RequestPlayerSkillUpgrade(int upgradeType, int skillType, int ctl)
    {
        // upgradeType becomes oper and skillType becomes miSkillType, with ctl copied as well.
        UserSkillUpgradeReq request = new UserSkillUpgradeReq();
        request.oper = upgradeType;
        request.miSkillType = skillType;
        request.ctl = ctl;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_SKILL_UPGRADE, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 玩家主动技能升级加速
    /// </summary>
    /// <param name="oper">1:钻石加速 2:道具加速</param>
    /// <param name="item">使用的道具 仅在道具加速时需传入</param>
    public void RequestPlayerSkillUpgradeAcceleration(int oper,Item item = null)
    {
        // item defaults to null for the non-item acceleration.
        UserSkillUpgradeSpeedReq request = new UserSkillUpgradeSpeedReq();
        request.oper = oper;
        request.item = item;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_SKILL_UPGRADE_SPEED, request);
        _client.Send(packet);
    }

    /// <summary>
    /// /玩家技能取消升级
    /// </summary>
    public void RequestSkillCancelUpdate()
    {
        // Empty body.
        UserSkillCancelUpdateReq request = new UserSkillCancelUpdateReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_SKILL_CANCELUPDATE, request);
        _client.Send(packet);
    }

    public void SendRefreshEquipmentReq()
    {
        // Builds exactly the same UserForgeInfoReq packet under CS_USER_FORGEINFO as
        // SendUserForgeInfoReq.
        UserForgeInfoReq request = new UserForgeInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_FORGEINFO, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 玩家打造信息请求
    /// </summary>
    public void SendUserForgeInfoReq()
    {
        // Identical to SendRefreshEquipmentReq in message and protocol.
        UserForgeInfoReq request = new UserForgeInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_FORGEINFO, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 幸运抽取
    /// </summary>
    /// <param name="id">抽取种类 1:装备 2:宝石</param>
    public void LuckyDrawReq(int id)
    {
        // id is sent in the type field.
        LuckyDrawReq request = new LuckyDrawReq();
        request.type = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_LUCKY_DRAW, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 领取打造宝石
    /// </summary>
    public void ReceiveGemStoneReq()
    {
        // Empty body.
        ReceiveGemStoneReq request = new ReceiveGemStoneReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_RECEIVE_GEMSTON, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 玩家购买装备
    /// </summary>
    /// <param name="configid">装备配置ID</param>
    /// <param name="type">1实体购买 2:碎片拼合 3:碎片购买</param>
    public void BuyEquipmentReq(int configid, int type)
    {
        // configid goes to eqconfigId and type is copied.
        BuyEquipmentReq request = new BuyEquipmentReq();
        request.eqconfigId = configid;
        request.type = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_BUY_EQUIPMENT, request);
        _client.Send(packet);
    }

    /// <summary>
    /// /分解装备
    /// </summary>
    public void SplitEquipmentReq()
    {
        // Takes the ids from EquipmentDatabase.DecomposeEquipList at call time. That list must be
        // filled and non-null before this is called; an empty list sends no ids.
        SplitEquipmentReq request = new SplitEquipmentReq();
        List<int> temp = DatabaseManager.EquipmentDatabase.DecomposeEquipList;
        request.id.AddRange(temp);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SPLIT_EQUIPMENT, request);
        _client.Send(packet);
    }

    /// <summary>
    /// /合成装备碎片
    /// </summary>
    public void MaterialComBineReq(int id)
    {
        // Carries only the fragment id.
        MaterialComBineReq request = new MaterialComBineReq();
        request.id = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MATERIAL_COMBINE, request);
        _client.Send(packet);
    }

    /// <summary>
    /// /分解装备碎片
    /// </summary>
    public void MaterialSplitReq(int id)
    {
        // Same id field as MaterialComBineReq, under the split protocol.
        MaterialSplitReq request = new MaterialSplitReq();
        request.id = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MATERIAL_SPLIT, request);
        _client.Send(packet);
    }

    /// <summary>
    /// /打造装备
    /// </summary>
    public void ForgeEquipmentReq(int id, int oper, List<long> guidList)
    {
        // A null guidList is allowed and sends an empty guidlist. Otherwise the guids are added
        // one by one in order.
        ForgeEquipmentReq request = new ForgeEquipmentReq();
        request.id = id;
        request.oper = oper;
        if (guidList != null)
        {
            for (int i = 0; i < guidList.Count; i++)
            {
                request.guidlist.Add(guidList[i]);
            }
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FORGE_EQUIPMENT, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 玩家装备打造加速
    /// </summary>
    /// <param name="oper">1:钻石加速 2:道具加速</param>
    /// <param name="item">使用的道具</param>
    public void ForgeEquipmentSpeedReq(int oper,Item item = null)
    {
        // item defaults to null for the non-item acceleration.
        ForgeEquipmentSpeedReq request = new ForgeEquipmentSpeedReq();
        request.oper = oper;
        request.item = item;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FORGE_EQUIPMENT_SPEED, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 玩家装备打造取消
    /// </summary>
    public void ForgeEquipmentCancelReq()
    {
        // Empty body.
        ForgeEquipmentCancelReq request = new ForgeEquipmentCancelReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FORGE_EQUIPMENT_CANCEL, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 好友赠送体力数据请求
    /// </summary>
    public void SendUserFriendInfoReq()
    {
        // Empty body.
        UserFriendInfoReq request = new UserFriendInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_FRIEND_INFO_REQ, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 添加好友 好友确认请求
    /// </summary>
    /// <param name="iUId">玩家Uid</param>
    /// <param name="iFrom">添加途径</param>
    /// <param name="sMessage">添加信息内容</param>
    public void SendFriendApplySendReq(long iUId, int iFrom, string sMessage)
    {
        // The message text is turned into bytes in sMessage, and iFrom carries the source code.
        FriendApplySendReq request = new FriendApplySendReq();
        request.iUID = iUId;
        request.iFrom = iFrom;
        request.sMessage = GameUtils.StringToBytes(sMessage);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FRIEND_APPLY_SEND_REQ, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 好友申请回复
    /// </summary>
    /// <param name="iUId">添加/被添加玩家的Uid</param>
    /// <param name="iType">好友申请类型</param>
    public void SendFriendApplyHandleReq(long iUId, int iType)
    {
        // The uid and response type are copied unchanged.
        FriendApplyHandleReq request = new FriendApplyHandleReq();
        request.iUID = iUId;
        request.iType = iType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FRIEND_APPLY_HANDLE_REQ, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 标记已读
    /// </summary>
    /// <param name="uid">发件人uid</param>
    /// <param name="accpUid">收件人uid</param>
    /// <param name="msgId">消息ID</param>
    public void SendChatViewMsgDataPush(long uid, long accpUid, long msgId)
    {
        // The sender uid, receiver uid and message id go into senduid, recvuid and messageid.
        SetMessageReadReq request = new SetMessageReadReq();
        request.senduid = uid;
        request.recvuid = accpUid;
        request.messageid = msgId;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_CHAT_VIEW_MSGDATA_PUSH_REQ, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 联盟好友请求
    /// </summary>
    public void SendFriendAllianceReq()
    {
        // Empty body.
        FriendAllianceReq request = new FriendAllianceReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FRIEND_ALLIANCE_REQ, request);
        _client.Send(packet);
    }

    public void SendFriendApplySendPush()
    {
        // Empty FriendApplySendPush body sent under a CS_ protocol.
        FriendApplySendPush request = new FriendApplySendPush();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FRIEND_APPLY_SEND_PUSH, request);
        _client.Send(packet);
    }

    public void SendFriendApplyHandlePush()
    {
        // Empty body.
        FriendApplyHandlePush request = new FriendApplyHandlePush();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FRIEND_APPLY_HANDLE_PUSH, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 删除好友
    /// </summary>
    /// <param name="Uid">添加/被添加玩家的Uid</param>
    public void SendFriendDeleteReq(long Uid)
    {
        // Carries only the friend's uid in iUID.
        FriendDeleteReq request = new FriendDeleteReq();
        request.iUID = Uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FRIEND_DELETE_REQ, request);
        _client.Send(packet);
    }

    #region 邮件系统
    public void UserMailListReq(bool isDragRequest)
    {
        // With isDragRequest true, messageid is set to 1. With false, it keeps the message
        // default.
        UserMailListReq request = new UserMailListReq();
        if (isDragRequest)
        {
            request.messageid = 1;
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_MAIL_DATE_LIST_REQ, request);
        _client.Send(packet);
    }

    public void UserReadMailReq(string id)
    {
        // The mail id string is turned into bytes. Sent with false as Send's second argument.
        UserReadMailReq request = new UserReadMailReq();
        request.sMailID = GameUtils.StringToBytes(id);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_READ_MAIL_REQ, request);
        _client.Send(packet,false);
    }

    public void UserGiveMailRewardReq(List<byte[]> idList)
    {
        // The list is cleared before filling so it holds exactly idList's entries. idList must be
        // non-null.
        UserGiveMailRewardReq request = new UserGiveMailRewardReq();
        request.sMailID.Clear();
        for (int i = 0; i < idList.Count; i++)
        {
            request.sMailID.Add(idList[i]);
        }

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_GIVE_MAIL_REWARD_REQ, request);
        _client.Send(packet);
    }

    public void UserDelMailReq(List<byte[]> idList, List<UserChatTwoSidesUid> chatList = null, List<byte[]> allianceAid = null)
    {
        // All three lists are cleared and then refilled. idList is required, while chatList and
        // allianceAid are optional and leave their fields empty when null. For example, two mail
        // ids and a null chatList send two sMailID entries and no twoSidesUid.
        UserDelMailReq request = new UserDelMailReq();
        request.sMailID.Clear();
        request.twoSidesUid.Clear();
        request.aid.Clear();
        for (int i = 0; i < idList.Count; i++)
        {
            request.sMailID.Add(idList[i]);
        }
        if (chatList != null)
        {
            for (int i = 0; i < chatList.Count; i++)
            {
                request.twoSidesUid.Add(chatList[i]);
            }
        }
        if (allianceAid != null)
        {
            for (int i = 0; i < allianceAid.Count; i++)
            {
                request.aid.Add(allianceAid[i]);
            }
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_DELETE_MAIL_REQ, request);
        _client.Send(packet);
    }
    #endregion

    /// <summary>
    /// 金星许愿祝福池信息同步
    /// </summary>
    public void WishPollFreshRequest()
    {
        // Empty body.
        WishPollFreshReq request = new WishPollFreshReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FRESH_WISH_POLL, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 许愿
    /// </summary>
    public void WishRequest(int type)
    {
        // Carries only the wish type.
        WishReq request = new WishReq();
        request.type = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_WISH_REQ, request);
        _client.Send(packet);
    }

    #region VIP
    /// <summary>
    /// vip信息请求
    /// </summary>
    public void UserVipInfo()
    {
        // Sent with false as Send's second argument.
        UserVipInfoReq request = new UserVipInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_VIP_INFO_REQ, request);
        _client.Send(packet,false);
    }
    #endregion

    #region 市场
    /// <summary>
    /// Empty body.
    /// </summary>
    public void UserMarketInfoReq()
    {
        UserMarketInfoReq request = new UserMarketInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_MARKET_INFO_REQ, request);
        _client.Send(packet);
    }

    public void AllianceUserListMakectInfoReq()
    {
        // Empty body.
        AllianceUserListMakectInfoReq request = new AllianceUserListMakectInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ALLIANCE_USER_LIST_MARKETINFO_REQ, request);
        _client.Send(packet);
    }

    public void UserAddMakectObjListReq(List<MarketUserInfo> list)
    {
        // A null list sends an empty list field instead of throwing.
        UserAddMakectObjListReq request = new UserAddMakectObjListReq();
        if (list != null)
        {
            request.list.AddRange(list);
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_ADD_MARKET_OBJ_LIST_REQ, request);
        _client.Send(packet);
    }

    public void UserStartMarketReq()
    {
        // Empty body.
        UserStartMarketReq request = new UserStartMarketReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_START_MARKET_REQ, request);
        _client.Send(packet);
    }

    public void UserLookMarketReq()
    {
        // Empty body.
        UserLookMarketReq request = new UserLookMarketReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_LOOK_MARKET_REQ, request);
        _client.Send(packet);
    }

    public void UserBuyMarketTraderReq(int id)
    {
        // The id is sent in trader.
        UserBuyMarketTraderReq request = new UserBuyMarketTraderReq();
        request.trader = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_BUY_MARKET_TRADER_REQ, request);
        _client.Send(packet);
    }

    public void UserLookMarketMoreReq(long uid)
    {
        // Carries only the uid of the market owner.
        UserLookMarketMoreReq request = new UserLookMarketMoreReq();
        request.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_LOOK_MARKET_MORE_REQ, request);
        _client.Send(packet);
    }

    public void UserMarketAddSpeed(int type, int num)
    {
        // type goes to addtype and num to usenum.
        UserMarketAddSpeedReq request = new UserMarketAddSpeedReq();
        request.addtype = type;
        request.usenum = num;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_MARKET_ADDSPEED_REQ, request);
        _client.Send(packet);
    }

    public void UserMarketBookInfo(int status = 0)
    {
        // status defaults to 0.
        UserMarketBookInfoReq request = new UserMarketBookInfoReq();
        request.status = status;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_MARKET_BOOK_MSG_INFO_REQ, request);
        _client.Send(packet);
    }

    public void UserMarketTraderInfo()
    {
        // Empty body.
        UserMarketTraderInfoReq request = new UserMarketTraderInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_MARKET_TRADER_INFO_REQ, request);
        _client.Send(packet);
    }
    #endregion

    #region 相关联盟投石车 堡垒 村落所需要的请求和返回
    public void AllianceBuildInfoReq(byte[] sBuildKey)
    {
        // sBuildKey is the caller's byte array, sent unchanged.
        AllianceBuildInfoReq request = new AllianceBuildInfoReq();
        request.sBuildKey = sBuildKey;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BUILD_INFO_REQ, request);
        _client.Send(packet);
    }

    public void AllianceBuildPutDownReq(int bId, int posX, int posY)
    {
        // The building id and map coordinates are copied into iBuildID, iX and iY.
        AllianceBuildPutDownReq request = new AllianceBuildPutDownReq();
        request.iBuildID = bId;
        request.iX = posX;
        request.iY = posY;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BUILD_PUTDOWN_REQ, request);
        _client.Send(packet);
    }

    public void AllianceBuildAttStatusReq(byte[] sBuildKey)
    {
        // Same sBuildKey key as the info request.
        AllianceBuildAttStatusReq request = new AllianceBuildAttStatusReq();
        request.sBuildKey = sBuildKey;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BUILD_ATTACK_STATUS_REQ, request);
        _client.Send(packet);
    }

    public void AllianceBuildDelReq(byte[] sBuildKey)
    {
        // Carries only sBuildKey.
        AllianceBuildDelReq request = new AllianceBuildDelReq();
        request.sBuildKey = sBuildKey;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BUILD_DEL_REQ, request);
        _client.Send(packet);
    }

    public void AllianceBuildArmyBackReq(byte[] sBuildKey, byte[] marchKey)
    {
        // Both keys are byte arrays passed through as given.
        AllianceBuildArmyBackReq request = new AllianceBuildArmyBackReq();
        request.sBuildKey = sBuildKey;
        request.sMarchKey = marchKey;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BUILD_MARCH_BACK_REQ, request);
        _client.Send(packet);
    }

    public void AllianceBuildPlusReq()
    {
        // Empty body, sent with false as Send's second argument.
        AllianceBuildPlusReq request = new AllianceBuildPlusReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BUILD_PLUS_REQ, request);
        _client.Send(packet, false);
    }

    public void AllianceBuildReBuildReq(byte[] iBuildKey, int posX, int posY)
    {
        // The key and new coordinates are copied unchanged.
        AllianceBuildReBuildReq request = new AllianceBuildReBuildReq();
        request.sBuildKey = iBuildKey;
        request.iX = posX;
        request.iY = posY;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BUILD_REBUILD_REQ, request);
        _client.Send(packet);
    }

    public void AllianceBuildUpgradeReq(byte[] iBuildKey)
    {
        // Carries only the building key.
        AllianceBuildUpgradeReq request = new AllianceBuildUpgradeReq();
        request.sBuildKey = iBuildKey;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BUILD_UPGRADE_REQ, request);
        _client.Send(packet);
    }

    //发送联盟投石车，堡垒，村落信息请求
    public void AllianceBuildReq()
    {
        // Empty body.
        AllianceBuildReq request = new AllianceBuildReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BUILD_REQ, request);
        _client.Send(packet);
    }

    //联盟资源点战斗信息请求
    public void AllianceResourceInfoReq(byte[] bkey)
    {
        // bkey is forwarded unchanged.
        AllianceResourceInfoReq request = new AllianceResourceInfoReq();
        request.bkey = bkey;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_RESOURCE_INFO_REQ, request);
        _client.Send(packet);
    }


    #endregion

    /// <summary>
    /// 请求无限月卡信息
    /// </summary>
    public void UserMonthCard()
    {

        // Empty body.
        UserMonthCardReq request = new UserMonthCardReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MONTHCARD_INFO_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 领取无限月卡
    /// </summary>
    public void UserGiveMonthCardReward(int cardId)
    {
        // cardId is sent in id.
        UserGiveMonthCardRewardReq request = new UserGiveMonthCardRewardReq();
        request.id = cardId;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_GIVE_MONTHDCARD_REWARD, request);
        _client.Send(packet);
    }

    #region 充值豪礼

    /// <summary>
    /// 充值豪礼信息请求
    /// </summary>
    public void UserRechargeGiftInfoReq()
    {
        // Empty body.
        UserRechargeGiftInfoReq request = new UserRechargeGiftInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_RECHARGEGIFT_INFO_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 领取充值豪礼信息
    /// </summary>

    public void UserShowGiftReq()
    {
        // Empty body.
        UserShowGiftReq request = new UserShowGiftReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SHOWGIFT_REQ, request);
        _client.Send(packet);
    }
    #endregion

    #region 联盟助手
    /// <summary>
    /// 小地图
    /// </summary>
    public void MiniMapInfoReq()
    {
        // Sends a BigMapInfoReq under CS_BIG_MAP_INFO_REQ, with an empty body.
        BigMapInfoReq request = new BigMapInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_BIG_MAP_INFO_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 地图查询时间和次数请求
    /// </summary>
    public void MapSearchTimeReq()
    {
        // Empty body.
        MapSearchTimeReq request = new MapSearchTimeReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MAP_SEARCH_TIME_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 地图查询请求
    /// </summary>
    /// <param name="type">地图查询类型</param>
    /// <param name="subtype">具体的类型</param>
    /// <param name="level">等级</param>
    public void SearchMapReq(int type,int subtype,int level,int searchType=0)
    {
        // searchType defaults to 0. All four ints are copied unchanged.
        SearchMapReq request = new SearchMapReq();
        request.type = type;
        request.subtype = subtype;
        request.level = level;
        request.searchtype = searchType;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SEARCH_MAP_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 购买地图查询次数请求
    /// </summary>
    public void MapSearchTimeBuyReq()
    {
        // Empty body.
        MapSearchTimeBuyReq request = new MapSearchTimeBuyReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MAP_SEARCH_TIME_BUY_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 联盟仓库信息请求
    /// </summary>
   public void AskAllianceDepotReq()
    {
        // Empty body.
        AskAllianceDepotReq request = new AskAllianceDepotReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ASK_ALLIANCE_DEPOT_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 联盟仓库捐献
    /// </summary>
    public void AskUserAllianceDepotReq()
    {
        // Empty body.
        AskUserAllianceDepotReq request = new AskUserAllianceDepotReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ASK_USER_ALLIANCE_DEPOT_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 联盟仓库捐献领取奖励
    /// </summary>
    public void TakeAllianceDepotDailyReq()
    {
        // Empty body.
        TakeAllianceDepotDailyReq request = new TakeAllianceDepotDailyReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_TAKE_ALLIANCE_DEPOT_DAILY_REQ, request);
        _client.Send(packet);
    }
    #endregion

    #region 收藏相关
    /// <summary>
    /// 请求收藏列表
    /// </summary>
    public void FaroriteListRequest(int type)
    {
        // Carries only the list type.
        FaroriteListReq request = new FaroriteListReq();
        request.type = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FAVORITE_LIST_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 收藏
    /// </summary>
    public void FaroriteRequest(int x, int y)
    {
        // Sends the map coordinates to bookmark.
        FaroriteReq request = new FaroriteReq();
        request.x = x;
        request.y = y;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FAVORITE_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 取消收藏
    /// </summary>
    public void FaroriteRemoveRequest(int type, int x, int y)
    {
        // type together with x and y identifies the bookmark to remove.
        FaroriteRemoveReq request = new FaroriteRemoveReq();
        request.type = type;
        request.x = x;
        request.y = y;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FAVORITE_REMOVE_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 收藏状态
    /// </summary>
    public void FaroriteStatuRequest(int x, int y)
    {
        // Only the coordinates are sent to ask for a bookmark's state.
        FaroriteStatuReq request = new FaroriteStatuReq();
        request.x = x;
        request.y = y;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_FAVORITE_STATU_REQ, request);
        _client.Send(packet);
    }
    #endregion

    /// <summary>
    /// 请求联盟贡献排行
    /// </summary>
    public void ContributeRankReq()
    {
        // Empty body.
        ContributeRankReq request = new ContributeRankReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ALLIANCE_CONTRIBUTE_RANK, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 请求老虎机信息
    /// </summary>
    public void SlotsInfo()
    {
        // Empty body.
        SlotsInfoReq request = new SlotsInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SLOTS_INFO_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 请求老虎机转动开始
    /// </summary>
    public void PlayTurnTable()
    {
        // Empty body.
        PlayTurnTableReq request = new PlayTurnTableReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_TURN_TABLE_REQ, request);
        _client.Send(packet);
    }
    /// <summary>
    /// 选择的宝箱
    /// </summary>
    public void PlayBox(int showIndex)
    {
        // showIndex is sent as iShow.
        PlayBoxReq request = new PlayBoxReq();
        request.iShow = showIndex;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_BOX_PLAY_REQ, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 盒子删除
    /// </summary>
    public void BoxDelete()
    {
        // Empty body.
        BoxDeleteReq request = new BoxDeleteReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_BOX_DELETE_REQ, request);
        _client.Send(packet);
    }

    #region 治療通知列表

    ///< summary>請求治療列表</summary>
    public void HospDeadMsgReq()
    {
        // Empty body.
        HospDeadMsgReq request = new HospDeadMsgReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_HOSP_DEADMSG_REQ, request);
        _client.Send(packet);
    }

    ///< summary>读取治療详情</summary>
    ///<param name="id">治疗id</param>
    public void ReadHospDeadMsgReq(string id)
    {
        // The string id is turned into bytes, and the request is sent with false as Send's second
        // argument.
        ReadHospDeadMsgReq request = new ReadHospDeadMsgReq();
        request.id = GameUtils.StringToBytes(id);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_READ_HOSP_DEADMSG_REQ, request);
        _client.Send(packet, false);
    }

    ///< summary>删除治療通知</summary>
    ///<param name="id">治疗id</param>
    public void DelHospDeadMsgReq(string id)
    {
        // Same id conversion as ReadHospDeadMsgReq, sent through the one-argument Send.
        DelHospDeadMsgReq request = new DelHospDeadMsgReq();
        request.id = GameUtils.StringToBytes(id);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_DEL_HOSP_DEADMSG_REQ, request);
        _client.Send(packet);
    }
    #endregion

    #region 迁城
    public void MigrateLoginReq(string version)
    {
        // Reads openid, type and deviceId from LoginAccount.Instance like SendGameInfoRequest,
        // with os also fixed at 1, but carries no language or hardware data.
        MigrateLoginReq request = new MigrateLoginReq();
        request.openid = GameUtils.StringToBytes(LoginAccount.Instance.openId);
        request.os = 1;
        request.type = LoginAccount.Instance.type;
        request.client_version = GameUtils.StringToBytes(version);
        request.deviceid = GameUtils.StringToBytes(LoginAccount.Instance.deviceId);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MIGRATE_LOGIN, request);
        // Routing compares currentCheckServerId with myServerId instead of reading isCrossServer.
        // Any server other than the player's own goes through SendMap with true.
        if (DatabaseManager.WorldMapDatabase.currentCheckServerId != DatabaseManager.WorldMapDatabase.myServerId)
        {
            _client.SendMap(packet, true);
        }
        else
        {
            _client.Send(packet, true);
        }
    }

    /// <summary>
    /// type defaults to 1 and x and y to -1, so a call with only serverId sends (1, -1, -1). This
    /// request always goes through Send.
    /// </summary>
    public void MigrateMoveCityReq(int serverId,int type=1,int x =-1,int y=-1)
    {
        MigrateMoveCityReq request = new MigrateMoveCityReq();
        request.zoneid = serverId;
        request.type = type;
        request.x = x;
        request.y = y;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MIGRATE_MOVE_CITY, request);
        _client.Send(packet);
    }
    #endregion

    #region 领主升级
    public void UserDragonInfoReq()
    {
        // Empty body.
        UserDragonInfoReq request = new UserDragonInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_DRAGON_INFO_REQ, request);
        _client.Send(packet);
    }

    public void UserGetEggReq()
    {
        // Empty body.
        UserGetEggReq request = new UserGetEggReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_GET_EGG_REQ, request);
        _client.Send(packet);
    }

    public void UserUseEggReq()
    {
        // Empty body.
        UserUseEggReq request = new UserUseEggReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_USE_EGG_REQ, request);
        _client.Send(packet);
    }

    public void UserGetDragonReq()
    {
        // Empty body.
        UserGetDragonReq request = new UserGetDragonReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_GET_DRAGON_REQ, request);
        _client.Send(packet);
    }

    public void UserSendDragonInfoReq()
    {
        // Empty body.
        UserSendDragonInfoReq request = new UserSendDragonInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_SENDDRAGONINFO_REQ, request);
        _client.Send(packet);
    }

    public void UserSendDragonReq(long Uid, string name)
    {
        // The uid and name bytes are sent in llUID and sName.
        UserSendDragonReq request = new UserSendDragonReq();
        request.llUID = Uid;
        request.sName = GameUtils.StringToBytes(name);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_SENDDRAGON_REQ, request);
        _client.Send(packet);
    }

    public void UserDelDragonReq(byte[] sKey)
    {
        // sKey is the caller's byte array.
        UserDelDragonReq request = new UserDelDragonReq();
        request.sKey = sKey;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_DELDRAGON_REQ, request);
        _client.Send(packet);
    }

    public void UserUseEggNowReq()
    {
        // Empty body.
        UserUseEggNowReq request = new UserUseEggNowReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_USEEGGNOW_REQ, request);
        _client.Send(packet);
    }

    public void CheckPlayerInfo(long uid,byte[] name)
    {
        // The name arrives already as bytes and is sent unchanged in sName.
        CheckPlayerInfoReq request = new CheckPlayerInfoReq();
        request.llUID = uid;
        request.sName = name;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_PLAYERCHECK_REQ, request);
        _client.Send(packet);
    }

    public void ChangeSign(byte[] name)
    {
        // The byte array goes into sSign unchanged.
        ChangeSignReq request = new ChangeSignReq();
        request.sSign = name;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_LORDSIGN_CHANGE_REQ, request);
        _client.Send(packet);
    }
    #endregion

    /// <summary>
    /// 清除该功能红点
    /// </summary>
    public void ClearRedPointReq(int type)
    {
        // Carries only the feature type whose marker is cleared.
        ClearRedPointReq request = new ClearRedPointReq();
        request.type = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_REDPOINT_CLEAR_REQ, request);
        _client.Send(packet);
    }

    #region 死亡地带
    /// <summary>
    /// 死亡地带信息请求
    /// </summary>
    public void UserDarkDoorInfoReq()
    {
        // Empty body.
        UserDarkDoorInfoReq request = new UserDarkDoorInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_DARKDOOR_INFO_REQ, request);
        _client.Send(packet);
    }

    public void UserDarkDoorBattleReq(List<BattleSoldier> list)
    {
        // list must be non-null. Each BattleSoldier is added to army in order.
        UserDarkDoorBattleReq request = new UserDarkDoorBattleReq();
        for (int i = 0; i < list.Count; i++)
        {
            request.army.Add(list[i]);
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_DARKDOOR_BATTLE_REQ, request);
        _client.Send(packet);
    }
    #endregion

    #region 领奖中心

    public void UserInviteInfoReq()
    {
        // Empty body.
        UserInviteInfoReq request = new UserInviteInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_INVITE_INFO_REQ, request);
        _client.Send(packet);
    }

    public void UserInviteAllReq()
    {
        // Empty body.
        UserInviteAllReq request = new UserInviteAllReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_INVITE_ALL_REQ, request);
        _client.Send(packet);
    }

    public void UserInviteGetReq(int type, int id)
    {
        // type goes to getType and id to getID.
        UserInviteGetReq request = new UserInviteGetReq();
        request.getType = type;
        request.getID = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_INVITE_GET_REQ, request);
        _client.Send(packet);
    }

    public void BindingInviteRes(string openid)
    {
        BindingInviteRes request = new BindingInviteRes();
        // The openid string is turned into bytes.
        request.openid = GameUtils.StringToBytes(openid);
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_BINDING_INVITE_RES, request);
        _client.Send(packet);
    }

    #endregion

    #region 工匠

    public void UserApparatusInfoReq()
    {
        // Empty body.
        UserApparatusInfoReq request = new UserApparatusInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_APPARATUS_INFO_REQ, request);
        _client.Send(packet);
    }


    public void UserMakeApparatusReq(int type, int id, int num,int ctl)
    {
        // Four ints copied unchanged: type, id, num and ctl.
        UserMakeApparatusReq request = new UserMakeApparatusReq();
        request.type = type;
        request.id = id;
        request.num = num;
        request.ctl = ctl;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_MAKE_APPARATUS_REQ, request);
        _client.Send(packet);
    }


    public void UserAddMakeApparatusReq(int type, Item item)
    {
        // type and the caller's Item are copied.
        UserAddMakeApparatusReq request = new UserAddMakeApparatusReq();
        request.type = type;
        request.item = item;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_ADD_MAKE_APPARATUS_REQ, request);
        _client.Send(packet);
    }
    
    public void UserUpLvApparatusReq(int type, int id, int ctl)
    {
        // type, id and ctl are copied unchanged.
        UserUpLvApparatusReq request = new UserUpLvApparatusReq();
        request.type = type;
        request.id = id;
        request.ctl = ctl;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_UPLV_APPARATUS_REQ, request);
        _client.Send(packet);
    }

    public void UserAddUpLvApparatusReq(int type, Item item)
    {
        // Same fields as UserAddMakeApparatusReq, under the upgrade-acceleration protocol.
        UserAddUpLvApparatusReq request = new UserAddUpLvApparatusReq();
        request.type = type;
        request.item = item;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_ADD_UPLV_APPARATUS_REQ, request);
        _client.Send(packet);
    }


    public void UserCancelMakeApparatusReq()
    {
        // Empty body.
        UserCancelMakeApparatusReq request = new UserCancelMakeApparatusReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_CANCEL_MAKE_APPARATUS_REQ, request);
        _client.Send(packet);
    }


    public void UserCancelUpLvApparatusReq()
    {
        // Empty body.
        UserCancelUpLvApparatusReq request = new UserCancelUpLvApparatusReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_CANCEL_UPLV_APPARATUS_REQ,request);
        _client.Send(packet);
    }


    public void UserAddWeaponRecoveReq(int type, int armyid, Item item)
    {
        // armyid, type and the Item are copied into the request.
        UserAddWeaponRecoveReq request = new UserAddWeaponRecoveReq();
        request.armyid = armyid;
        request.type = type;
        request.item = item;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_ADD_WEAPON_RECOVER_REQ, request);
        _client.Send(packet);
    }

    #endregion

    #region 城墙

    public void UserWallSoldierInfoReq()
    {
        // Empty body.
        UserWallSoldierInfoReq request = new UserWallSoldierInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_WALL_SOLDIER_INFO_REQ, request);
        _client.Send(packet);
    }

    public void UserWallSoldierChangeReq(List<Soldier> list)
    {
        // list must be non-null. Each Soldier is added in order.
        UserWallSoldierChangeReq request = new UserWallSoldierChangeReq();
        for (int i = 0; i < list.Count; i++)
        {
            request.soldiers.Add(list[i]);
        }

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_WALL_SOLDIER_CHANGE_REQ, request);
        _client.Send(packet);
    }

    public void UserResetBreakWallReq(int type, Item item)
    {
        // type and the Item are copied.
        UserResetBreakWallReq request = new UserResetBreakWallReq();
        request.type = type;
        request.item = item;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_RESET_BREAK_WALL_REQ, request);
        _client.Send(packet);
    }

    public void UserAddWallHpReq(int type, Item item)
    {
        // type and the Item are copied.
        UserAddWallHpReq request = new UserAddWallHpReq();
        request.type = type;
        request.item = item;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_ADD_WALL_HP_REQ, request);
        _client.Send(packet);
    }

    #endregion

    #region 建筑研发

    public void UserBuildTechnfoReq()
    {
        // Empty body.
        UserBuildTechnfoReq request = new UserBuildTechnfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_BUILD_TECHNO_INFO_REQ, request);
        _client.Send(packet);
    }

    public void UserBuildTechUpgradeReq(int oper, int type, int ctl)
    {
        // oper, type and ctl are copied unchanged.
        UserBuildTechUpgradeReq request = new UserBuildTechUpgradeReq();
        request.oper = oper;
        request.type = type;
        request.ctl = ctl;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_BUILD_TECH_UPGRADE_REQ, request);
        _client.Send(packet);
    }

    public void UserBuildTechUpgradeSpeedReq(int oper, Item item = null)
    {
        // item defaults to null for the non-item path.
        UserBuildTechUpgradeSpeedReq request = new UserBuildTechUpgradeSpeedReq();
        request.oper = oper;
        request.item = item;

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_BUILD_TECH_UPGRADE_SPEED_REQ, request);
        _client.Send(packet);
    }


    public void UserBuildTechCancelUpdateReq()
    {
        // Empty body.
        UserBuildTechCancelUpdateReq request = new UserBuildTechCancelUpdateReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_BUILD_TECH_CANCEL_UPDATE_REQ, request);
        _client.Send(packet);
    }

    #endregion

    public void UserDisbandSoldierReq(List<Soldier> list)
    {
        // list must be non-null. The soldiers are added one by one in order.
        UserDisbandSoldierReq request = new UserDisbandSoldierReq();
        for (int i = 0; i < list.Count; i++)
        {
            request.soldiers.Add(list[i]);
        }

        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_DISBAND_SOLDIER_REQ, request);
        _client.Send(packet);
    }

    public void DeleteMessageReq(long recvuid, long senduid)
    {
        // Both uids identify the conversation to delete.
        DeleteMessageReq request = new DeleteMessageReq();
        request.recvuid = recvuid;
        request.senduid = senduid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_DELETE_MESSAGE_REQ, request);
        _client.Send(packet);
    }

    #region 联盟列表请求
    /// <summary>
    /// 联盟列表请求
    /// </summary>
    public void AllianceMembersListReq(byte[] id)
    {
        // The alliance id byte array is passed through unchanged.
        AllianceMembersListReq request = new AllianceMembersListReq();
        request.alliance_id = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ALLIANCE_MEMBERS_LIST, request);
        _client.Send(packet);
    }
    #endregion

    #region 运输
    /// <summary>
    /// 查询转账目标信息
    /// </summary>
    public void TransportInfoReq(long uid)
    {
        // Carries only target_uid.
        TransportInfoReq request = new TransportInfoReq();
        request.target_uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_TRANSPORT_INFO_REQ, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 转账请求
    /// </summary>
    public void TransportReq(long uid, uint coin, uint wood, uint stone, uint steel)
    {
        // The four resource amounts are uints, so negative transfers cannot be expressed.
        TransportReq request = new TransportReq();
        request.target_uid = uid;
        request.coin = coin;
        request.wood = wood;
        request.stone = stone;
        request.steel = steel;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_TRANSPORT_REQ, request);
        _client.Send(packet);
    }
    #endregion

    public void WarReportClearReq(int type)
    {
        // Carries only the report type to clear.
        WarReportClearReq request = new WarReportClearReq();
        request.type = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_WARREPORT_CLEAR, request);
        _client.Send(packet);
    }

    public void AllianceBoxInfoReq()
    {
        // Empty body.
        AllianceBoxInfoReq request = new AllianceBoxInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BOX_INFO_REQ, request);
        _client.Send(packet);
    }

    public void AllianceBoxGiveRewardReq(long uid)
    {
        // uid is sent in the field named uuid.
        AllianceBoxGiveRewardReq request = new AllianceBoxGiveRewardReq();
        request.uuid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BOX_GIVEREWARD_REQ, request);
        _client.Send(packet);
    }

    public void AllianceBoxDelReq(List<long> list)
    {
        // list must be non-null. Each long is added to uuid in order.
        AllianceBoxDelReq request = new AllianceBoxDelReq();
        for (int i = 0; i < list.Count; i++)
        {
            request.uuid.Add(list[i]);
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.AL_ALLIANCE_BOX_DEL_REQ, request);
        _client.Send(packet);
    }

    #region 农人
    public void UserFarmerNumReq()
    {
        // Empty body.
        UserFarmerNumReq request = new UserFarmerNumReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_FARMER_NUM_REQ, request);
        _client.Send(packet);
    }

    public void UserFarmerWorkReq()
    {
        // Empty body.
        UserFarmerWorkReq request = new UserFarmerWorkReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_FARMER_WORK_REQ, request);
        _client.Send(packet);
    }

    public void UserChangeFarmerTeamReq(int worktype, int areaid, int num)
    {
        // areaid, worktype and num are copied unchanged.
        UserChangeFarmerTeamReq request = new UserChangeFarmerTeamReq();
        request.areaid = areaid;
        request.worktype = worktype;
        request.num = num;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_CHANGE_FARMER_TEAM_REQ, request);
        _client.Send(packet);
    }

    #endregion

    public void UserBattleMarchListReq()
    {
        // Empty body.
        UserBattleMarchListReq request = new UserBattleMarchListReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_BATTLE_MARCH_LIST_REQ, request);
        _client.Send(packet);
    }

    public void BattleNumInfoReq()
    {
        // Empty body.
        BattleNumInfoReq request = new BattleNumInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_SEND_BATTLE_INFO, request);
        _client.Send(packet);
    }

    public void UserMailSendReq(int sendType, string title, string content, long uid = 0)
    {
        // The title and content are turned into bytes, and uid defaults to 0.
        UserMailSendReq request = new UserMailSendReq();
        request.SendType = sendType;
        request.sName = GameUtils.StringToBytes(title);
        request.sContent = GameUtils.StringToBytes(content);
        request.uid = uid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_MAIL_SEND_REQ, request);
        _client.Send(packet);
    }

    public void MadicalTentAttributeTypeReq(int areaID, int type)
    {
        // areaID and type are copied unchanged.
        MadicalTentAttributeTypeReq request = new MadicalTentAttributeTypeReq();
        request.areaID = areaID;
        request.type = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_MADICAL_TENT_ATTRIBUTE_TYPE_REQ, request);
        _client.Send(packet);
    }

    public void UserGetAreaFarmerReq(int worktype, int areaid)
    {
        // worktype and areaid are copied unchanged.
        UserGetAreaFarmerReq request = new UserGetAreaFarmerReq();
        request.worktype = worktype;
        request.areaid = areaid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_GET_AREA_FARMER_REQ, request);
        _client.Send(packet);
    }

    #region 礼包领取活动
    /// <summary>
    /// 领取礼包活动请求
    /// </summary>
    public void UserActivityReq()
    {
        // Empty body.
        UserActivityReq request = new UserActivityReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_ACTIVITY_REQ, request);
        _client.Send(packet);
    }
    #endregion

    #region 新年登陆有礼/做活动
    public void ActivityInfoReq(int id)
    {
        // Carries only the activity id.
        ActivityInfoReq request = new ActivityInfoReq();
        request.id = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_INFO_REQ, request);
        _client.Send(packet);
    }

    public void ActivityReceiveRewardReq(int id, int type, int index)
    {
        // id, type and index are copied unchanged.
        ActivityReceiveRewardReq request = new ActivityReceiveRewardReq();
        request.id = id;
        request.type = type;
        request.index = index;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_RECEIVE_REWARD_REQ, request);
        _client.Send(packet);
    }

    public void ActivityStartCommandReq(int id)
    {
        // Carries only the activity id.
        ActivityStartCommandReq request = new ActivityStartCommandReq();
        request.id = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_START_COMMAND_REQ, request);
        _client.Send(packet);
    }

    public void ActivityTaskReq(int id)
    {
        // Carries only the activity id.
        ActivityTaskReq request = new ActivityTaskReq();
        request.id = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_TASK_REQ, request);
        _client.Send(packet);
    }

    public void ActivityAcceptReq(int id)
    {
        // Carries only the activity id.
        ActivityAcceptReq request = new ActivityAcceptReq();
        request.id = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_ACCEPT_REQ, request);
        _client.Send(packet);
    }

    public void ActivityMyTaskReq(int aid, int taskid)
    {
        // taskid is sent as tid and aid is copied.
        ActivityMyTaskReq request = new ActivityMyTaskReq();
        request.aid = aid;
        request.tid = taskid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_MY_TASK_REQ, request);
        _client.Send(packet);
    }

    public void ActivityReceiveAwardReq(List<ActivityAward> list, int id)
    {
        // list must be non-null. The awards are added in order before aid is set.
        ActivityReceiveAwardReq request = new ActivityReceiveAwardReq();
        for (int i = 0; i < list.Count; i++)
        {
            request.award_list.Add(list[i]);
        }
        request.aid = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_RECEIVE_AWARD_REQ, request);
        _client.Send(packet);
    }

    public void ActivityRankReq(int id)
    {
        // id is sent in activityid.
        ActivityRankReq request = new ActivityRankReq();
        request.activityid = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_RANK_REQ, request);
        _client.Send(packet);
    }

    public void ActivityTaskHandlerReq(int aid, int optype, int index, int tid)
    {
        // optype is sent as type, and the other three ints are copied.
        ActivityTaskHandlerReq request = new ActivityTaskHandlerReq();
        request.aid = aid;
        request.type = optype;
        request.index = index;
        request.tid = tid;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_TASKHANDLER_REQ, request);
        _client.Send(packet);
    }

    public void ActivityMainShowReq()
    {
        // Empty body.
        ActivityMainShowReq request = new ActivityMainShowReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_MAIN_SHOW_REQ, request);
        _client.Send(packet);
    }
    #endregion

    #region 限时礼包
    public void TimeGiftInfoReq()
    {
        // Empty body.
        TimeGiftInfoReq request = new TimeGiftInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_TIMEGIFT_INFO_REQ, request);
        _client.Send(packet);
    }
    #endregion

    #region 军团训练信息请求
    /// <summary>
    /// 军团训练信息请求
    /// </summary>
    public void TrainLegionInfoReq(int type)
    {
        // Carries only the legion type.
        TrainLegionInfoReq request = new TrainLegionInfoReq();
        request.type = type;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_TRAIN_LEGION_INFO_REQ, request);
        _client.Send(packet);
    }

    public void SetTrainLegionSoldiersReq(int type, List<BattleSoldier> list)
    {
        // list must be non-null. Each soldier is added in order.
        SetTrainLegionSoldiersReq request = new SetTrainLegionSoldiersReq();
        request.type = type;
        for (int i = 0; i < list.Count; i++)
        {
            request.soldiers.Add(list[i]);
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_SET_TRAIN_LEGION_SOLDIERS_REQ, request);
        _client.Send(packet);
    }

    public void SetTrainLegionSateReq(int type, int paramtype, bool istrue)
    {
        // type goes to legionType, paramtype to attributeType and istrue to value.
        SetTrainLegionSateReq request = new SetTrainLegionSateReq();
        request.legionType = type;
        request.attributeType = paramtype;
        request.value = istrue;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_SET_TRAIN_LEGION_STATE_REQ, request);
        _client.Send(packet);
    }

    #endregion

    #region 跨服传送相关信息请求
    public void CreateCrossDoorReq(long uid,int x,int y)
    {
        // The packet is built every time but only sent while isCrossServer is set. With it unset
        // the call ends without sending anything and without telling the caller.
        CreateCrossDoorReq request = new CreateCrossDoorReq();
        request.uid = uid;
        request.x = x;
        request.y = y;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_CREATE_CROSS_DOOR_REQ, request);
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            _client.SendMap(packet, true);
        }
    }

    /// <summary>
    /// 跨服传送信息请求
    /// </summary>
    public void UserCrossDoorInfoReq()
    {
        // Empty body, always sent through Send.
        UserCrossDoorInfoReq request = new UserCrossDoorInfoReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_CROSS_DOOR_INFO_REQ, request);
        _client.Send(packet);
    }
    #endregion
    #region 跨服活动排行榜信息请求
    /// <summary>
    /// 跨服活动排行榜信息请求
    /// </summary>
    public void ActivityCrossRankReq(int id)
    {
        // Carries only the activity id.
        ActivityCrossRankReq request = new ActivityCrossRankReq();
        request.id = id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_CROSS_RANK_REQ, request);
        _client.Send(packet);
    }
    #endregion

    #region 圣域跨服进军
    public void SendCrossGoForBattle(string mid, long uid, List<BattleSoldier> army, int type, Position pos = null)
    {
        // Always uses SendMap with true. It has no time or finance fields, so SendGoForBattle's
        // massTime and infos are not sent when it delegates here.
        CrossGoForBattle request = new CrossGoForBattle();
        request.mid = GameUtils.StringToBytes(mid);
        request.uid = uid;
        request.type = type;

        // A null or empty army leaves the army field empty. pos is set only when provided.
        if (army != null && army.Count > 0)
        {
            request.army.AddRange(army);
        }
        if (pos != null)
        {
            request.pos = pos;
        }
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_CROSSGOFORBATTLE_REQ, request);
        _client.SendMap(packet, true);
    }
    #endregion

    public void ActivityCrossHistoryRankReq()
    {
        // Empty body.
        ActivityCrossHistoryRankReq request = new ActivityCrossHistoryRankReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_ACTIVITY_CROSS_HISTORY_RANK_REQ, request);
        _client.Send(packet);
    }

    /// <summary>
    /// 通过战力搜索联盟玩家
    /// </summary>
    public void SearchUserByBattleReq(long power)
    {
        // power is narrowed from long to int. In the default unchecked context a value beyond int
        // range keeps only its low 32 bits. The request always goes through SendMap.
        SearchUserByBattleReq request = new SearchUserByBattleReq();
        request.user_battle = (int)power;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_USER_SEARCH_ALLIANCE_MEMBER, request);
        _client.SendMap(packet, true);
    }

    public void WarReportBattleDetailReq(byte[] battle_id)
    {
        // battle_id is the caller's byte array, forwarded unchanged.
        WarReportBattleDetailReq request = new WarReportBattleDetailReq();
        request.battle_id = battle_id;
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.CS_WAR_REPORT_BATTLE_DETAIL, request);
        _client.Send(packet);
    }

    public void MapMonsterRefreshReq()
    {
        // Empty body sent under SC_MapMonsterRefreshReq.
        MapMonsterRefreshReq request = new MapMonsterRefreshReq();
        Packet packet = new Packet(0, 0, (int)ENUM_PROTOCOL.SC_MapMonsterRefreshReq, request);
        _client.Send(packet);
    }
}
