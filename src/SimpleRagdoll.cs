using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Switches a humanoid between animator control and physics. Once the body settles it either blends
/// into a get-up animation or, at zero health, deletes the character and removes its components.
/// Needs Animator, SimpleAI and CapsuleCollider on this object and a Rigidbody and Collider on the
/// Hips bone.
/// </summary>
public class SimpleRagdoll : MonoBehaviour
{
    [Header("Add Tags for Weapons or Itens here:")]
    public List<string> ignoreTags = new List<string> { "Weapon", "Ignore Ragdoll", "DragBody" };           // Add 'Weapon' Tag to your weapon

    public bool removePhysicsAfterDie;

    public AudioSource collisionSource;
    public AudioClip collisionClip;

    public AnimatorStateInfo ragdollLayerInfo;
    SimpleAI iChar;                                                                                          // iChar is linked to the main script of the character

    /// <summary>
    /// Looked up by name on every read.
    /// </summary>
    private int ragdollLayer { get { return animator.GetLayerIndex("Ragdolled"); } }                        // ragdollLayer retuns the index from 'Layers' in your Animator Controller

    public class BodyPart
    {
        public Transform transform;
        public Vector3 storedPosition;
        public Quaternion storedRotation;
    }

    /// <summary>
    /// Cycle: animated, then ragdolled (ragdolled = true), then blendToAnim (ragdolled = false),
    /// then animated again once blendAmount reaches 0.
    /// </summary>
    enum RagdollState
    {
        animated,
        ragdolled,
        blendToAnim
    }

    RagdollState state = RagdollState.animated;
    private float ragdollToMecanimBlendTime = 0.2f;
    private float mecanimToGetUpTransitionTime = 0.2f;

    Animator animator;
    List<BodyPart> bodyParts = new List<BodyPart>();
    Transform characterChest;
    Transform characterHips;
    bool inStabilize;
    /// <summary>
    /// Starts far in the past so the blend window is already over before any ragdoll has ended.
    /// </summary>
    float ragdollingEndTime = -100;
    bool isActive;

    private Vector3 ragdolledHeadPosition;
    private Vector3 ragdolledFeetPosition;
    private Vector3 ragdolledHipPosition;

    /// <summary>
    /// Reads true during blendToAnim as well, so a new ragdoll cannot begin until the blend back
    /// has finished.
    /// </summary>
    public bool ragdolled
    {
        get { return state != RagdollState.animated; }
        set
        {
            // Only entered from animated; a repeated set does nothing. Turning the animator off
            // hands the bones to physics.
            if (value == true)
            {
                if (state == RagdollState.animated)
                {
                    setKinematic(false);
                    setCollider(false);
                    animator.enabled = false;
                    this.state = RagdollState.ragdolled;
                }
            }
            else
            {
                // Leaving needs this component in ragdolled and SimpleAI's flag set; otherwise the
                // call does nothing.
                if (this.state == RagdollState.ragdolled && iChar.ragdolled)
                {
                    setKinematic(true);
                    setCollider(true);
                    ragdollingEndTime = Time.time;
                    animator.enabled = true;
                    this.state = RagdollState.blendToAnim;

                    // Records the ragdolled pose as the starting point that RagdollBehaviour
                    // blends from.
                    foreach (var part in bodyParts)
                    {
                        if (part.transform != null)
                        {
                            part.storedRotation = part.transform.rotation;
                            part.storedPosition = part.transform.position;
                        }
                    }

                    // Feet, head and hips are recorded so RagdollBehaviour can place and turn the
                    // root to match where the body lay.
                    ragdolledFeetPosition = 0.5f * (animator.GetBoneTransform(HumanBodyBones.LeftToes).position + animator.GetBoneTransform(HumanBodyBones.RightToes).position);
                    ragdolledHeadPosition = animator.GetBoneTransform(HumanBodyBones.Head).position;
                    ragdolledHipPosition = animator.GetBoneTransform(HumanBodyBones.Hips).position;

                    // Hips facing upward means lying on the back. This picks the get-up parameter,
                    // and ActivateRagdoll clears both.
                    if (animator.GetBoneTransform(HumanBodyBones.Hips).forward.y > 0)
                    {
                        animator.SetBool("GetUpFromBack", true);
                    }
                    else
                    {
                        animator.SetBool("GetUpFromBelly", true);
                    }
                }
            }
        }
    }

    void Start()
    {
        animator = GetComponent<Animator>();                                                                                                                    // get the animator component from this gameobject
        iChar = GetComponent<SimpleAI>();                                                                                                                       // get the main script components from this gameobject
        characterChest = animator.GetBoneTransform(HumanBodyBones.Chest);                                                                                        // get the reference for the character chest
        characterHips = animator.GetBoneTransform(HumanBodyBones.Hips);                                                                                          // get the reference for the character hips
        // Must follow the hips lookup above. While animated, bodies are kinematic and limb
        // colliders are triggers so physics does not fight the animator.
        setKinematic(true);
        setCollider(true);

        // Includes the root and every bone. Tagged objects are left out so the blend never moves
        // them.
        Component[] temp = GetComponentsInChildren(typeof(Transform));                                                                                            // get all transforms in this gameobject and put in array

        foreach (Transform t in temp)
        {
            if (!ignoreTags.Contains(t.tag))                                                                                                                    // check for weapons/itens tags
            {
                BodyPart bd = new BodyPart();                                                                                                                   // create a new object of type 'BodyPart'
                bd.transform = t;                                                                                                                               // and stores the reference of the transform in it 
                bodyParts.Add(bd);                                                                                                                              // add this object 'bd' in bodyParts list
            }
        }
    }

    void Update()
    {
        RagdollBehaviour();
    }

    void FixedUpdate()
    {
        // The coroutine clears inStabilize on its first line, so each activation starts one
        // stabilizer.
        if (inStabilize)
            StartCoroutine(RagdollStabilizer(2f));
    }

    public void ActivateRagdoll()
    {
        // isActive stays set until ResetSimpleRagdoll, so activation is refused during get-up even
        // after state returns to animated.
        if (isActive || ragdolled)
            return;

        isActive = true;

        animator.SetBool("GetUpFromBack", false);
        animator.SetBool("GetUpFromBelly", false);

        iChar.EnableRagdoll();
        bool isDead = iChar.currentHealth <= 0.0f;

        
            ragdolled = true;
        

        // The root capsule stays off while ragdolled and is turned back on only when the character
        // gets up.
        GetComponent<CapsuleCollider>().enabled = false;
        inStabilize = true;
    }

    /// <summary>
    /// After delay seconds, polls the chest Rigidbody speed each frame until it drops below 0.0001
    /// when dead or 0.1 when alive. Starting at infinity makes the loop run at least once. Death is
    /// sampled once, after the delay.
    /// </summary>
    IEnumerator RagdollStabilizer(float delay)
    {
        inStabilize = false;                                                                             // temporarily set 'inStabilize' to false
        float rdStabilize = Mathf.Infinity;                                                              // stores a Infinite value in 'rdStabilize'

        yield return new WaitForSeconds(delay);                                                          // wait a few seconds before applying the rules bellow - you can change this value

        bool isDead = (iChar.currentHealth <= 0.0f);
        while (rdStabilize > (isDead ? 0.0001f : 0.1f))                                                    // check if 'rdStabilize' has a small value
        {
            if (animator != null)
            {
                rdStabilize = characterChest.GetComponent<Rigidbody>().velocity.magnitude;
            }
            else
                break;

            yield return new WaitForEndOfFrame();
        }

        if (!isDead)
        {
            ragdolled = false;
            GetComponent<CapsuleCollider>().enabled = true;                                               // enable Capsule Collider when CAN GET UP
        }
        else
        {
            // Delete runs first, and component removal waits one frame after it.
            iChar.Delete();
            yield return new WaitForEndOfFrame();
            DestroyComponents();                                                                             // destroy ragdoll components when CAN'T GET UP
        }
    }

    void DestroyComponents()
    {
        // Joints, then rigidbodies, then colliders are removed from the whole hierarchy, each
        // skipping ignored tags.
        if (removePhysicsAfterDie)
        {
            var objJ = GetComponentsInChildren<CharacterJoint>();
            if (objJ != null)
            {
                foreach (var child_jo in objJ)
                {
                    if (!ignoreTags.Contains(child_jo.gameObject.tag))
                    {
                        DestroyObject(child_jo);
                    }
                }
            }

            var objR = GetComponentsInChildren<Rigidbody>();                                                                                          // RagdollHelper editor saves Rigidbody in children object too, so need to delete them.
            if (objR != null)
            {
                foreach (var child_r in objR)
                {
                    if (!ignoreTags.Contains(child_r.gameObject.tag))
                    {
                        DestroyObject(child_r);
                    }
                }
            }

            var cols = GetComponentsInChildren<Collider>();                                                                                           // RagdollHelper editor saves Collider in children object too, so need to delete them.
            if (cols != null)
            {
                foreach (var col in cols)
                {
                    if (!ignoreTags.Contains(col.gameObject.tag))
                    {
                        DestroyObject(col); ;
                    }
                }
            }

        }
        else // OR ONLY DESTROY THE ROOT RIGIDBODY AND COLLIDER
        {
            Collider co = GetComponent<Collider>();
            Rigidbody ri = GetComponent<Rigidbody>();

            Destroy(ri);
            Destroy(co);
        }

        // This component is itself a MonoBehaviour on the root, so it is destroyed too unless the
        // root carries an ignored tag.
        var objMB = GetComponentsInChildren<MonoBehaviour>();                                                                                         // destroy the scripts in this object and its children too
        if (objMB != null)
        {
            foreach (var child_mb in objMB)
            {
                if (!ignoreTags.Contains(child_mb.gameObject.tag))
                {
                    DestroyObject(child_mb);
                }

            }
        }
    }

    void RagdollBehaviour()                                                                             // the character will always stay in this behaviour, unless is dead
    {
        bool isAlive = (iChar.currentHealth > 0.0f);                                                    // stores in 'isAlive' if currentHealth is greater than 0.0f
        if (!isAlive)                                                                                   // if character is dead, do nothing
            return;

        if (state == RagdollState.blendToAnim)                                                          // change to 'blendToAnim', specific section of raycast
        {
            // For mecanimToGetUpTransitionTime (0.2 s) after get-up starts, the root is moved and
            // turned each frame so the animated hips and facing line up with the ragdolled pose.
            if (Time.time <= ragdollingEndTime + mecanimToGetUpTransitionTime)                          // if 'ragdollingEndTime' + 'mecanimToGetUpTransitionTime' are equal or greater than 'TIME.TIME'
            {                                                        
                Vector3 ragdolledHipsPosition = ragdolledHipPosition - animator.GetBoneTransform(HumanBodyBones.Hips).position;             // store hips position from 'getBone' of the character bone in 'ragdolledHipsPosition'
                Vector3 newRootPosition = transform.position + ragdolledHipsPosition;                                                       // store the new Root position at new transform position when Character GET UP, using this transform and 'ragdolledHipsPosition'
                // The ray starts 1 unit above the new root. The highest hit that is not part of
                // this character sets the ground height.
                RaycastHit[] hits = Physics.RaycastAll(new Ray(newRootPosition + Vector3.up, Vector3.down));                                // Make a Raycast from new Root Position + Down, and store in an array

                // Height starts at 0 and only rises, so with no hit, or ground below 0, the root
                // ends at 0.
                newRootPosition.y = 0;
                foreach (RaycastHit hit in hits)                                                         // for each hit into this loop
                {
                    if (!hit.transform.IsChildOf(transform))                                             // check if is not the same parent as this transform
                    {
                        newRootPosition.y = Mathf.Max(newRootPosition.y, hit.point.y);                   // and get the max value from 'newRootPosition.y' and 'hit.point.y' at same time
                    }
                }

                transform.position = newRootPosition;                                                    // set the current transform.position to 'newRootPosition' from the vector3

                Vector3 ragdolledDirection = ragdolledHeadPosition - ragdolledFeetPosition;              // store the value of 'ragdolledHeadPosition' - 'ragdolledFeetPosition'
                // Both directions are flattened, so the correction only turns the character about
                // the vertical axis.
                ragdolledDirection.y = 0;

                Vector3 meanFeetPosition = 0.5f * (animator.GetBoneTransform(HumanBodyBones.LeftFoot).position + animator.GetBoneTransform(HumanBodyBones.RightFoot).position);                          // get the left foot and right foot position + get a half from this values and store in 'meanFeetPosition'
                Vector3 currentDirection = animator.GetBoneTransform(HumanBodyBones.Head).position - meanFeetPosition;                                                                               // add the the position of bone head into 'currentDirection' minus the values from 'meanFeetPosition'
                currentDirection.y = 0;

                transform.rotation *= Quaternion.FromToRotation(currentDirection.normalized, ragdolledDirection.normalized);          // add to the character transform + a negative rotation from vector3.

            }
            // set 'blendAmount' from the current time
            float blendAmount = Time.time - ragdollingEndTime - mecanimToGetUpTransitionTime;                                                                     // stores in blendAmount the current time - 'ragdollingEndTime' from the time, minus 'mecanimToGetUpTransitionTime'
            blendAmount = Mathf.Clamp01(1 - blendAmount / ragdollToMecanimBlendTime);                                                                             // clamp in 'blendAmount' from the values of 1 minus slendAmount divided by 'ragdollToMecanimBlendTime'

            
                foreach (BodyPart b in bodyParts)                                                                                                                 // for each 'BodyPart b' into the list
                {
                    if (b.transform != transform)                                                                                                                 // if none of then are the same as this transform...
                    {
                        // Only the hips blend position; other parts blend rotation only, since the
                        // hierarchy carries their positions.
                        if (b.transform == animator.GetBoneTransform(HumanBodyBones.Hips))                                                                        // if 'BodyPart b' + 'transform' is the same as 'animator' + 'getBone'
                        {
                            b.transform.position = Vector3.Lerp(b.transform.position, b.storedPosition, blendAmount);                                             // set the values of 'BodyPart b' position to 'Lerp' from 'b.transform.position' and 'b.storedPosition' and 'blendAmount'
                        }

                        if (b.transform != null)                                                                                                                      // if this b.transform wasn't NULL, set the values of 'BodyPart b' rotation to 'Slerp' from 'b.transform.rotation' and 'b.storedRotation' and 'blendAmount'
                            b.transform.rotation = Quaternion.Slerp(b.transform.rotation, b.storedRotation, blendAmount);
                    }
                }

                // Reached 0.4 s after the ragdoll ends. isActive stays set until
                // ResetSimpleRagdoll.
                if (blendAmount == 0)                                                                                                                               // if 'blendAmount' is equal to 0
                {
                    state = RagdollState.animated;                                                                                                                  // state will be set to animated
                    return;
                }
            
        }
    }

    public void Wakeup()
    {
        Debug.Log("起き上がりアニメ終わり");

        iChar.RagdollGettingUp();                                                                                       // 'RagdollGettingUp' function have 'animator.SetBool("RagdollGettingUp", false);' this method just to work for a hitReaction
    }

    public void ResetSimpleRagdoll()
    {
        iChar.RagdollGettingUpComplate();
        // Clearing isActive is what lets ActivateRagdoll run again.
        isActive = false;
    }

    void setKinematic(bool newValue)                                                                                                                            // setKinematic values for ragdoll
    {
        // The hips body is always set; child bodies are filtered by tag. characterHips must
        // already be assigned.
        Rigidbody componentsr = characterHips.GetComponent<Rigidbody>();
        componentsr.isKinematic = newValue;

        Component[] components = componentsr.transform.GetComponentsInChildren(typeof(Rigidbody));

        foreach (Component c in components)
        {
            if (!ignoreTags.Contains(c.transform.tag)) // check for weapons/itens tags
            {
                (c as Rigidbody).isKinematic = newValue;
            }
        }
    }

    void setCollider(bool newValue)                                                                                                                             // setCollider values for ragdoll
    {
        Collider components = characterHips.GetComponent<Collider>();
        components.isTrigger = newValue;

        Component[] parts = components.transform.GetComponentsInChildren(typeof(Collider));

        foreach (Component c in parts)
        {
            // The root's own collider is left out, so it never becomes a trigger here.
            if (!ignoreTags.Contains(c.transform.tag) && !c.transform.Equals(transform)) // check for weapons/itens tags in this case also exclude this transform
            {
                (c as Collider).isTrigger = newValue;
            }
        }
    }

    public void OnRagdollCollisionEnter(vRagdollCollision ragdolCollision)                                                                                      // RAGDOLL COLLISION
    {
    }
}
