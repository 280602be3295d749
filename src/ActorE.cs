/*
 * The entity is wrapped in a separately created root GameObject that carries the NavMeshAgent or
 * NavMeshObstacle, world position, rotation and scale. The entity's own transform (mTrans) becomes
 * a child of that root and is offset each frame by localPosition, shake and specOffest, and may be
 * tilted about its box-collider centre. Update runs a fixed sequence: it steers rotation toward
 * the agent's desired velocity, eases scale, applies pending rotation, detects arrival or being
 * stuck and raises the matching events, applies offsets, then measures per-frame movement and an
 * averaged speed. CreateAgent has to run before MoveToDestination, CreateObstacle or
 * GetPathLength, because they use mAgent directly.
 */
using UnityEngine;

public class ActorE : EntityE {

	public delegate void CloseToDestinationDel( ActorE actor );
	public event CloseToDestinationDel closeToDestinationEvent;
	
	public delegate void StartMoveToDestDel( ActorE actor );
	public event StartMoveToDestDel startMoveToDestEvent;

    public delegate void StuckDel( ActorE actor );
    public event StuckDel stuckEvent;
	
	private NavMeshAgent mAgent;
	private NavMeshObstacle mAgentObstacle;
	private GameObject mAngentGameObject;
	/// <summary>
	/// The root object created in Awake; the entity transform is its child, so moving or rotating
	/// this object carries the entity with it.
	/// </summary>
	public GameObject angentGameObject {
		get { return mAngentGameObject; }
	}
    
    [HideInInspector]
	public ShaderE shader;

    [HideInInspector]
    public LightMapE lightmap;

    [HideInInspector]
    public UseSkillEffectE skillEffect;

    /// <summary>
    /// Stuck detection state: the wait before the first check, the current stuck flag, the position
    /// at the last check and the time the wait started.
    /// </summary>
    private float mBecomeStuckWaitTime;
    private bool  mIsStuck;
    private Vector3 mPreCheckPos;
    private float mJudgeStuckTimePoint;
    
    /// <summary>
    /// The root position at the end of the previous Update, used for the per-frame delta and the
    /// leaving-stuck check.
    /// </summary>
    private Vector3 mPreFramePos;

    /// <summary>
    /// Starts true so stuck and arrival checks stay off until MoveToDestination clears it.
    /// </summary>
    private bool mHasArrivedDest;

    private Collider mCollider;

    private bool mIsAcceptMouseHit;

    /// <summary>
    /// The root's movement during the last Update; OnTriggerEnter and GetMoveDelta read it.
    /// </summary>
    private Vector3 mMoveDelta;

    public FootPoint mFootprint;
    public AfterImage mAfterImage;

    public override Vector3 position {
        get { 
            return mAngentGameObject.transform.position;
        }
        set {
            // A value whose x is positive infinity is ignored, so an unset target cannot be
            // written into the transform.
            if( value != Vector3.zero && value.x == float.PositiveInfinity ) return;
            if( mAgent != null && mAgent.enabled ) {

                // With warpMode the agent is teleported to the exact point; otherwise Move shifts
                // it by the offset from the current position, which the agent keeps on the
                // navmesh.
                if (warpMode)
                {
                    mAgent.Warp( value );
                }
                else
                {
                    mAgent.Move( value - position );
                }
            } else {
                // Without an enabled agent the root transform is written directly.
                mAngentGameObject.transform.position = value;
            }
        }
    }
    public Quaternion rotation {
        get { 
            return mAngentGameObject.transform.rotation;
        }
        set {
            mAngentGameObject.transform.rotation = value;
        }
    }

    public Vector3 eulerAngles {
        get {
            return mAngentGameObject.transform.eulerAngles;
        }
        set {
            if( float.IsNaN( value.x ) ) return;
            mAngentGameObject.transform.eulerAngles = value;
        }
    }

    private float mNavRadius;

    public void SetScale(float v)
    {
        // Setting both the target and the current scale skips the gradual easing that UpdateScale
        // would otherwise do.
        targetScale = scale = v;
    }
    public float GetScale()
    {
        return scale;
    }
    private float mScale = 1.0f;
    /// <summary>
    /// The scale is applied as a uniform localScale on the root, so the entity and everything
    /// parented to the root scale together.
    /// </summary>
    private float scale {
        get { return mScale; }
        set { 
            mScale = value;
            if( angentGameObject != null ) {
                angentGameObject.transform.localScale = Vector3.one * mScale;
            }
        }
    }
    
    public NavMeshAgent navMeshAgent {
        get {
            return mAgent;
        }
    }
    public BoxCollider boxCollider {
        get {
            return mCollider is BoxCollider ? mCollider as BoxCollider : null;
        }
    }
    [HideInInspector]
    public FightHero userData;
    [HideInInspector]
    public HeroShadow shadow;

    public bool HasArrivedDest()
    {
        return mHasArrivedDest;
    }

    public void AlwayShowAnim( bool toggle ) 
    {
        foreach( Animation anim in GetComponentsInChildren<Animation>(true) ) {
            anim.cullingType = toggle ? AnimationCullingType.AlwaysAnimate : AnimationCullingType.BasedOnRenderers;
        }
    }

    public bool IsStuck()
    {
        return mIsStuck;
    }

    /// <summary>
    /// Awake builds the root object with the same name at the entity's position, reparents the
    /// entity under it with an identity local transform, and adds the helper components the rest of
    /// the class uses.
    /// </summary>
    protected override void Awake(){
        base.Awake();
        mAngentGameObject = new GameObject( name );
        mAngentGameObject.transform.position = transform.position;
        mTrans.parent = mAngentGameObject.transform;
        mTrans.localPosition = Vector3.zero;
        mTrans.localRotation = Quaternion.identity;
        mTrans.localScale    = Vector3.one;

        mAngentGameObject.SetActive(true);
        
        mCollider = base.gameObject.GetComponent<BoxCollider>();

        mFootprint = base.gameObject.AddComponent<FootPoint>();
        mFootprint.SetAsset( "Prefabs/Effect/SceneEffects/zouluyanchen/zouluyanchen" );
        mFootprint.enabled = false;

        mAfterImage = base.gameObject.AddComponent<AfterImage>();
        mAfterImage.enabled = false;

        Object obj = ResMgr.Instance.LoadRes("Prefabs/Shadow/Shadow");

        shader = base.gameObject.AddComponent<ShaderE>();
        lightmap = base.gameObject.AddComponent<LightMapE>();
        skillEffect = base.gameObject.AddComponent<UseSkillEffectE>();

        mBecomeStuckWaitTime = 1.0f;
        mIsStuck = false;
        mPreCheckPos = position;
        mJudgeStuckTimePoint = Time.time;
        
        mPreFramePos = position;
        mHasArrivedDest = true;

        mIsAcceptMouseHit = true;
    }

    public void CreateObstacle()
    {
        mAgentObstacle = mAngentGameObject.AddComponent<NavMeshObstacle>();
        // The obstacle takes its height from the agent, so CreateAgent must have run first.
        mAgentObstacle.height = mAgent.height;
    }

    public void CreateAgent(){
        mAgent = mAngentGameObject.AddComponent<NavMeshAgent>();
        
        mAgent.acceleration = 30;
        mAgent.angularSpeed = 4000;
        mAgent.stoppingDistance = 0;
        mAgent.autoBraking = true;
        mAgent.autoRepath = true;
		mAgent.height = 10;

        mAgent.obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        mAgent.avoidancePriority = 50;
        // The agent does not rotate the root; Update turns it toward desiredVelocity through
        // RotateTo so that turning is smoothed.
        mAgent.updateRotation = false;

        if( mCollider != null ) {
            // The radius is half the diagonal of the box footprint: a box with size x 3 and z 4
            // has a diagonal of 5, giving a radius of 2.5.
            mAgent.radius = Mathf.Sqrt( boxCollider.size.x * boxCollider.size.x + boxCollider.size.z * boxCollider.size.z ) * 0.5f;

            // A kinematic Rigidbody lets the box collider receive trigger callbacks such as
            // OnTriggerEnter while the agent, not physics, does the moving.
            Rigidbody rigidbody = base.gameObject.AddComponent<Rigidbody>();

            rigidbody.isKinematic = true;
        } else {
            mAgent.radius = 0;
        }
    }

    protected override void OnDestroy(){
        base.OnDestroy();

        if( userData != null ) {
            // The back-reference on the owning FightHero is cleared before the root object, and
            // with it this entity, is destroyed.
            userData.actor = null;
        }

        Destroy( mAngentGameObject );
    }

    protected void OnTriggerEnter(Collider collision){
        // Contacts are ignored when the actor moved 0.01 or less in the last frame.
        if (mMoveDelta.magnitude <= 0.01f) return;

        Glass glass = collision.transform.parent.GetComponent<Glass>();

        if (glass != null)
        {
            // The shake strength scales with last frame's movement: a delta of 0.05 gives a
            // strength of 1.0.
            glass.StartShake(position, mMoveDelta.magnitude * 20.0f, 1.0f);
        }
    }
    
    public void MoveToDestination( Vector3 pos ){
		// A pending RotateTo is cancelled, so that steering toward the new path is not overridden.
		StopLook();
        mAgent.SetDestination( pos );
		
		if( startMoveToDestEvent != null ) {
			startMoveToDestEvent( this );
		}
        
        // The stuck timer restarts only when starting from rest; changing the destination during a
        // move keeps the running timer.
        if( mHasArrivedDest ) {
            mJudgeStuckTimePoint = Time.time;
            mHasArrivedDest = false;
        }
    }
    
    public void StopMove(){
        if( mAgent != null && mAgent.hasPath ) {
            mAgent.Stop();
        }
        // Marking the destination as reached turns off arrival and stuck checks until the next
        // MoveToDestination.
        mHasArrivedDest = true;
        mIsStuck = false;
    }
    
    public void LookAt( Vector3 pos ){
        mAngentGameObject.transform.LookAt( pos );
    }

    public float GetLookAngle( Vector3 pos )
    {
        // The same point returns 0, because LookRotation needs a non-zero direction.
        if (pos == position)
        {
            return 0;
        }
        var targetRotation = Quaternion.LookRotation(pos - position);
        // The result is in degrees, measured against this component's own transform and not
        // against the root.
        float angle = Quaternion.Angle(targetRotation, transform.rotation);

        return angle;
    }

    public float GetLookTime( Vector3 pos, float speed )
    {
        // Converts the angle to radians and divides by speed: 90 degrees at speed 2 gives about
        // 0.785.
        return GetLookAngle(pos) / 180.0f * Mathf.PI / speed;
    }

    public void LookAt( Vector3 pos, float speed ){
        // A speed of 0 turns the root instantly instead of scheduling a gradual rotation.
        if (speed == 0)
        {
            LookAt(pos);
            return;
        }
		
		if( pos == position ) {
			return ;
		}
		
		Quaternion targetRotation = Quaternion.LookRotation(pos - position);
        RotateTo(targetRotation, speed);
    }

    public void RotateTo( Quaternion rotate, float speed ){
        // This only stores the target; UpdateLookAt applies it over the following frames.
        lookAtSpeed = speed;
        lookAtTargetRotate = rotate;
    }
    
    private void UpdateScale(){
        if( scale != targetScale ) {
            // Scale changes by 1 unit per second, so going from 1 to 1.5 takes half a second.
            scale = Mathf.MoveTowards( scale, targetScale, Time.deltaTime * 1.0f );
        }
    }
    
    /// <summary>
    /// -1 means no rotation is pending; StopLook sets it back to that.
    /// </summary>
    private float lookAtSpeed = -1;
    private Quaternion lookAtTargetRotate;
    
    private void UpdateLookAt(){
        if( lookAtSpeed == -1 ) {
            return;
        }

        // The rotation rate is speed × 60 degrees per second, so speed 2 turns 120 degrees per
        // second; RotateTowards stops exactly on the target, so the equality check below ends the
        // rotation.
        rotation = Quaternion.RotateTowards(rotation, lookAtTargetRotate, lookAtSpeed * Time.deltaTime * 60);
        if( rotation == lookAtTargetRotate ) {
            StopLook();
        }
    }
    
    public void StopLook(){
        lookAtSpeed = -1;
    }
    
    public void ResetSpeed(){
        // The delta baseline moves to the current position, so the next Update does not count a
        // jump made since the last frame as movement.
        mPreFramePos = position;
        mMoveDelta = Vector3.zero;
    }

    public Vector3 GetMoveDelta()
    {
        return mMoveDelta;
    }

    public Transform GetRootTransfrom()
    {
        // Falls back to the entity's own transform when the root is missing.
        return angentGameObject != null ? angentGameObject.transform : mTrans;
    }

    public void SetLocalRotateRepel( float y, float angle, float angle2)
    {
        // A NaN height is stored as 0 so the offset added in Update stays a valid number.
        localPosition.y = float.IsNaN( y ) ? 0 : y;
        localCenterAngle = angle;
        localCenterAngle2 = angle2;
    }

    public bool stopUpdateRotation;
    
    protected override void Update(){
        base.Update();
        if( mAgent != null ) {
            if( mAgent.desiredVelocity.magnitude > 0.001f && ! mAgent.updateRotation && ! stopUpdateRotation) {
                Quaternion targetRotation = Quaternion.LookRotation( mAgent.desiredVelocity );
                // The turn speed rises with how far off the heading is: 90 degrees gives 2 + 5 =
                // 7, or 420 degrees per second, and 180 degrees gives 12.
                RotateTo( targetRotation, 2.0f + Mathf.Abs( Quaternion.Angle( targetRotation, rotation ) ) / 180.0f * 10.0f );
            }
        }
        
        UpdateScale();
        UpdateLookAt();
        
        if( ! mHasArrivedDest ) {
            // A squared distance under 0.002 (about 0.045 units) counts as arrival; the event
            // fires once, then the flag stops further checks.
            if( Vector3.SqrMagnitude( position - mAgent.destination) < 0.002f ) {
                if( closeToDestinationEvent != null ) {
                    closeToDestinationEvent(this);
                }
                mHasArrivedDest = true;
            } else if( mIsStuck ) {
                // While stuck, any per-frame movement above the threshold fires
                // startMoveToDestEvent again, clears the flag and restarts the wait.
                if( Vector3.SqrMagnitude( mPreFramePos - mTrans.position) > 0.002f ) {
                    if( startMoveToDestEvent != null ) {
                        startMoveToDestEvent(this);
                    }
                    mIsStuck = false;
                    mJudgeStuckTimePoint = Time.time;
                }
            } else if( Time.time - mJudgeStuckTimePoint > mBecomeStuckWaitTime ) {
                if (Vector3.SqrMagnitude(mPreCheckPos - mTrans.position) < 0.002f){
                    if( stuckEvent != null ) {
                        stuckEvent( this );
                    }
                    mIsStuck = true;
                }
                mPreCheckPos = mTrans.position;
            }
        }
		
		// The entity's offset from the root combines the base local position, the current shake
		// offset and specOffest.
		Vector3 shakePos = localPosition + (shake != null ? shake.shakePosition : Vector3.zero) + specOffest;
        
        if( Util.IsNaN( shakePos ) ) {
            Debug.Log("Error");
            // A NaN offset ends this frame's update early, so rotation, the move delta and the
            // speed averaging are skipped as well.
            return;
        }

        mTrans.localPosition = shakePos;

        Transform rootTrans = GetRootTransfrom();

        if (rootTrans != null && mTrans != null)
        {
            // The local rotation is reset each frame so that RotateAround tilts from upright and
            // does not build up across frames.
            mTrans.localRotation = Quaternion.identity;
            Vector3 rotateCenter = boxCollider != null ? boxCollider.center : Vector3.zero;
            // The pivot is the box-collider centre in world space, or the entity origin when there
            // is no box.
            rotateCenter = mTrans.TransformPoint(rotateCenter);

            if (localCenterAngle != 0)
            {
                if (rotateDirect != Vector3.zero)
                {
                    // The tilt axis is rotateDirect turned 90 degrees about the vertical, which
                    // leans the body along rotateDirect; localCenterAngle takes precedence over
                    // localCenterAngle2.
                    mTrans.RotateAround(rotateCenter, Quaternion.AngleAxis(90, Vector3.up) * rotateDirect, localCenterAngle);
                }
            }
            else if (localCenterAngle2 != 0)
            {
                // localCenterAngle2 turns the body about the vertical through the pivot.
                mTrans.RotateAround(rotateCenter, Vector3.up, localCenterAngle2);
            }
        }

        mMoveDelta = position - mPreFramePos;
        mPreFramePos = position;

        // Per-frame speeds are summed and averaged once per speedUpdateInterval: at 60 fps with
        // 0.1 seconds that is about 6 frames; adding the interval back keeps any overshoot for the
        // next window.
        speedTimeleft -= Time.deltaTime;
        speedTotal += mMoveDelta.magnitude / Time.deltaTime;
        speedFrames++;

        if (speedTimeleft <= 0)
        {
            moveSpeed = speedTotal / speedFrames;
            speedTimeleft += speedUpdateInterval;
            speedTotal = 0;
            speedFrames = 0;
        }
    }

    public bool IsAcceptMouseHit{
        get{
            return mIsAcceptMouseHit;
        }
        set{
            mIsAcceptMouseHit = value;
        }
    }
    
    public bool HitTest( Ray ray ){
        // Only on-screen actors can be hit; the ray is then tested against the collider up to a
        // distance of 10000.
        if( ! mVisible.IsOnScreen() ) {
            return false;
        }
        RaycastHit raycastHit;
        return mCollider != null && mCollider.Raycast( ray, out raycastHit, 10000 );
    }
    
    public float navRadius {
        get {
            // Both the radius and the height below are multiplied by the current uniform scale.
            return navMeshAgent != null ? navMeshAgent.radius * GetScale() : 0;
        }
    }

    public float height{
        get {
            return boxCollider != null ? boxCollider.size.y * GetScale() : 0;
        }
    }
    
    public void ToggleFootPrint(bool isToggled){
        if( mFootprint == null ) {
            return;
        }
        mFootprint.enabled = isToggled;
    }
    
    public void SetAfterImageColor(Color c){
        if( mAfterImage == null ) {
            return;
        }
        mAfterImage.color = c;
        // Color.clear switches the after-image off; any other colour switches it on.
        mAfterImage.enabled = c != Color.clear;
    }
    
    public float GetPathLength()
    {
        return navMeshAgent.remainingDistance;
    }

    public float GetMoveSpeed()
    {
        return moveSpeed;
    }

    public float speedUpdateInterval = 0.1f;
    float speedTotal;
    int speedFrames;
    float speedTimeleft;
    float moveSpeed;    

    public bool IsOnlyPlaying( string name, int layer )
    {
        // Returns false if another state on the layer is playing, or if the named state is on the
        // layer but not playing; a name with no state on that layer passes whenever the layer is
        // otherwise idle.
        foreach( AnimationState state in animation ) {
            if( state.layer == layer && state.name != name && animation.IsPlaying(state.name)) {
                return false;
            }
            if( state.layer == layer && state.name == name && ! animation.IsPlaying(name)) {
                return false;
            }
        }
        return true;
    }
    
    public void CreateShadow( int type ){
        shadow = HeroShadow.Begin( mAngentGameObject.transform, type );
    }

    public bool isAvoidance
    {
        get {
            return navMeshAgent.obstacleAvoidanceType != ObstacleAvoidanceType.NoObstacleAvoidance;
        }
        set {
            navMeshAgent.obstacleAvoidanceType = value ? ObstacleAvoidanceType.HighQualityObstacleAvoidance : ObstacleAvoidanceType.NoObstacleAvoidance;
        }
    }

    public float localCenterAngle;
    public float localCenterAngle2;

    public override Transform TryGetBody(string name)
    {
        // A null name returns the entity transform; a name that is not found falls back to the
        // root and then to the entity.
        if (name == null) return mTrans;

        Transform t = Find(name);
        return t != null ? t : mAngentGameObject != null ? mAngentGameObject.transform : mTrans;
    }

    /// <summary>
    /// Offsets and settings read each frame by Update and the position setter.
    /// </summary>
    public Vector3 specOffest  = Vector3.zero;
    public bool warpMode = true;
    public Vector3 localPosition = Vector3.zero;
    public float targetScale = 1.0f;
    public Vector3 rotateDirect = Vector3.zero;
}
