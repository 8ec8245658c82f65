/*
 * Delegates shared by several classes, with the signatures their callers use.
 */

/// <summary>MoveEntity calls it when a move ends, with itself and the data given to SetData.</summary>
public delegate void MoveCallBack(MoveEntity move, object data);

/// <summary>ResourceTitleView calls it when its back button is pressed.</summary>
public delegate void ResourceTitleCallback();

/// <summary>BaseAnimation calls it when an animation ends, with its callback data.</summary>
public delegate void AnimationPlayCompleteCallBack(object data);

/// <summary>BaseAnimation calls it when the chosen frame is reached, with its callback data.</summary>
public delegate void AnimationPlayToFrameCallBack(object data);

/// <summary>The hospital bubble's action (BuildingDatabase.hospitalCallBack).</summary>
public delegate void BuildingCallBack();

/// <summary>The training bubble's action, with the building id (BuildingDatabase.trainingCallBack).</summary>
public delegate void TrainingPaoCallBack(int buildingId);

/// <summary>HttpManager calls it with the answer's content, or null when the request failed.</summary>
public delegate void HttpCallBack(object content);

/// <summary>LoadManager calls it when a load group or list has finished.</summary>
public delegate void LoadCallBack();
