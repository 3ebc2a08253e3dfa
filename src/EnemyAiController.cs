/*
 * Drives a NavMeshAgent enemy toward target. It switches between a chase state and an attack state
 * based on distance, and sets animator bools only once on entering each state through paired
 * one-shot flags. Death clears every state and sets the dead animation. Outside the look radius
 * neither state flag changes, so the enemy carries on with whatever it was last doing.
 */
using UnityEngine;
using UnityEngine.AI;
public class EnemyAiController : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so with several enemies it refers to whichever one woke last.
    /// </summary>
    public static EnemyAiController instance;
    #region Public
    public Animator animation;
    public Transform target;
    public float lookRadius = 10f;
    private NavMeshAgent agent;
    public bool isdead, isAttack;
    public float distance;

    public bool isattacking, isidle, followtarget;

    /// <summary>
    /// One-shot flags. True means the matching animator bools still have to be set the next time
    /// that state is entered; they are cleared after setting and re-armed once the state ends.
    /// </summary>
    public bool followingNow, attackingNow;
    #endregion
    #region Private 
    private bool idlenow;
    #endregion

    #region Unity function
    private void Awake()
    {
        isdead = false;
        animation = gameObject.GetComponent<Animator>();
        instance = this;
      
    }
    void Start()
    {
        attackingNow = true;
        followingNow = true;
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isdead)
        {
            Dead();
        }
        if(!isdead)
        {
            distance = Vector3.Distance(target.position, transform.position);
            // Attack range is stoppingDistance plus 1. For example, stoppingDistance 2 and
            // lookRadius 10 give attack at distance 3 or less and chase beyond 3 up to 10.
            if (distance <= agent.stoppingDistance + 1f && !isdead)
            {
                if(!isattacking)
                {
                    isattacking = true;
                }
                
            }
            else if (distance <= lookRadius && !isdead)
            {
                isattacking = false;

                followtarget = true;
            }
            
            if(followtarget)
            {
                FaceTarget();
                agent.SetDestination(target.position);
                
                if (followingNow)
                {
                    isattacking = false;
                    animation.SetBool("isRunning", true);
                    animation.SetBool("Attacking", false);
                    followingNow = false;
                }
                
            }
            else if(!followtarget && !followingNow)
            {
                followingNow = true;
            }

            if(isattacking)
            {
                FaceTarget();
                if (attackingNow)
                {
                    // Entering attack clears followtarget, so from the next frame the agent is no
                    // longer given new destinations.
                    followtarget = false;
                    animation.SetBool("isRunning", false);
                    animation.SetBool("Attacking", true);
                    attackingNow = false;
                }
                
            }
            else if (!isattacking && !attackingNow)
            {
                attackingNow = true;
            }
            if (followtarget)
            {
                agent.SetDestination(target.position);
            }
            
        }
    }
    #endregion

    #region Enemy Function
    public void ResetAttack()
    {
        isAttack = false;
    }
    /// <summary>
    /// isAttack blocks repeat calls until ResetAttack runs two seconds later through Invoke.
    /// </summary>
    public void Attack()
    {
        if (!isAttack)
        {
            isAttack = true;
            animation.SetBool("isAttacking", true);
            animation.SetBool("isRunning", false);
            Invoke("ResetAttack", 2f);
        }

    }
    public void Idle()
    {
        animation.SetBool("isAttacking", false);

    }
    /// <summary>
    /// Runs every frame while isdead is true; Update skips all movement and state logic in that
    /// case.
    /// </summary>
    public void Dead()
    {
        isattacking = false;
        attackingNow = false;
        followingNow = false;
        followtarget = false;
        animation.SetBool("isRunning", false);
        animation.SetBool("isAttacking", false);
        animation.SetBool("isDead", true);
    }
    #endregion

    #region Other Functions
    void FaceTarget()
    {
        Vector3 direction = (target.position - transform.position).normalized;
        // The y component is dropped so the enemy turns only around the vertical axis, and a Slerp
        // factor of deltaTime times 5 spreads the turn over several frames.
        Quaternion lookRotation = Quaternion.LookRotation(new Vector3(direction.x, 0, direction.z));
        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 5f);
    }
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        // Editor gizmo showing the chase radius while the object is selected.
        Gizmos.DrawWireSphere(transform.position, lookRadius);
    }
    #endregion

}
